/*
 * Process-wide static settings: the base directory, an image folder path under it, and a mutable
 * selected level starting at 1.
 */
using System;
namespace WPF_MatchPuzzle.Common
{
    public class Consts
    {
        public Consts()
        {
        }
        public static string AppStartupPath = AppDomain.CurrentDomain.BaseDirectory;
        public static string AppImagePath = AppStartupPath + @"Resource\Image\";
        public static int SelectLevel = 1;
    }
}
