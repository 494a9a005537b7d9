using UnityEngine;

/// <summary>
/// Both reporting methods have empty bodies, so calls to them do nothing.
/// </summary>
public static class GAStats {
    public static void GABusinessPost(string name, string type, int count) {
    }
    public static void GADesignPost(string name) {
    }
}
