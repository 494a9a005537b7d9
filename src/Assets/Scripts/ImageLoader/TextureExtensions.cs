/*
 * Copies pixel regions of a Texture2D into new textures: Crop copies one rectangle, and Slice
 * copies a grid of equal cells.
 */
using UnityEngine;

namespace Assets.Scripts.ImageLoader
{
    public static class TextureExtensions
    {
        public static Texture2D Crop(this Texture2D t, Rect rect)
        {
            // Every rectangle field is floored, so a Rect of (10.7, 0, 99.9, 50) reads a
            // 99-pixel-wide block that starts at x = 10.
            var x = Mathf.FloorToInt(rect.x);
            var y = Mathf.FloorToInt(rect.y);
            var width = Mathf.FloorToInt(rect.width);
            var height = Mathf.FloorToInt(rect.height);

            var colors = t.GetPixels(x, y, width, height);
            var cropped = new Texture2D(width, height);
            cropped.SetPixels(colors);
            cropped.Apply();

            return cropped;
        }

        public static Texture2D[,] Slice(this Texture2D t, int xCells, int yCells)
        {
            var res = new Texture2D[xCells, yCells];
            // Integer division drops leftover pixels: a 100-pixel-wide texture split into 3 gives
            // 33-pixel cells, and the rightmost pixel column goes into no cell.
            var cellWidth = t.width/xCells;
            var cellHeight = t.height/yCells;

            for (int x = 0; x < xCells; x++)
            {
                for (int y = 0; y < yCells; y++)
                {
                    var colors = t.GetPixels(x*cellWidth, y*cellHeight, cellWidth, cellHeight);
                    var cell = new Texture2D(cellWidth, cellHeight);
                    cell.SetPixels(colors);
                    cell.Apply();
                    res[x, y] = cell;
                }
            }
            return res;
        }
    }
}
