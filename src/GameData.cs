/// <summary>
/// Static tuning values: board and tile layout, shuffle speeds, countdown length, score bases per
/// points type, gold rate and skin prices.
/// </summary>
public static class GameData {
    public static float timeFixed = 0.02f;
    public static float sizeCubesX = 5;
    public static float sizeCubesY = 5;
    public static float offset = 0.1f;
    public static float scaleFullCubes = 0.92f;

    public static float baseTassSpeed = 50f; // (1 - самый слабый тряски)
    public static int countTass = 50;  // колличество тряски
    public static int decelerationCount = 5; // число замедлений к концу
    public static float minDecelerationSpeed = 2f; // минимальная скорость замедления
    public static float speedSwap = 9f; // 1 = 1 second, 2 = 0.5 seconds

    public static float speedCounting = 1f;

    public static int countCounting = 3;

    public static float timeX = 1f;
    public static float movesX = 1f;

    /// <summary>
    /// GamePlay.IsWin indexes these by typePoints and divides the entry by elapsed time or by the
    /// move count. A larger entry therefore gives a larger score.
    /// </summary>
    public static long[] pointsTime = { 10000, 100000, 500000 };
    public static long[] pointsMoves = { 10000, 100000, 500000 }; 
    public static int speedPointsTime = 10;
    public static int speedPointsMoves = 10;

    /// <summary>
    /// Fraction of the total score paid as gold; IsWin then rounds the result down to tens.
    /// </summary>
    public static float goldCafDefault = 0.025f;

    public static int[] priceGoldSkins = {0, 4000, 4000, 4000};
    public static float[] priceInAppSkins = {0, 9.99f, 9.99f, 9.99f};

    public static int maxRateUs = 5;
}
