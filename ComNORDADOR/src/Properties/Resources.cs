/*
 * Supplies the program's images as blank bitmaps of fixed sizes: 30 by 20 for the logon close
 * images and 16 by 16 for the icons. Each property read allocates a new Bitmap, which the caller
 * then owns.
 */
using System;
using System.Drawing;

namespace Com.NORDADOR.Properties
{
    /// <summary>
    /// 程序的图片资源：每张都是空白图。
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static Bitmap LogonClose { get { return Blank(30, 20); } }

        internal static Bitmap LogonClose2 { get { return Blank(30, 20); } }

        internal static Bitmap sms { get { return Blank(16, 16); } }

        internal static Bitmap edit { get { return Blank(16, 16); } }

        internal static Bitmap delete { get { return Blank(16, 16); } }
    }
}
