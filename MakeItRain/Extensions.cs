using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace MakeItRain
{
    public static class Extensions
    {
        /// <summary>
        /// Walks backwards so that RemoveAt never shifts an element that hasn't been tested yet.
        /// Returns how many elements were removed; 0 for an empty list.
        /// </summary>
        public static int RemoveAll<T>(this List<T> list, Func<T, bool> match)
        {
            int ret = 0;
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (match(list[i]))
                {
                    list.RemoveAt(i);
                    ret++;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the index of the first match, or -1 when nothing matches or the list is empty.
        /// </summary>
        public static int FindIndex<T>(this List<T> list, Func<T, bool> match)
        {
            int ret = -1;
            for (int i = 0; i < list.Count; i++)
            {
                if (match(list[i]))
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns default(T) when nothing matches. For reference types that is null, which can't
        /// be told apart from a stored null.
        /// </summary>
        public static T Find<T>(this List<T> list, Func<T, bool> match)
        {
            T ret = default(T);
            for (int i = 0; i < list.Count; i++)
            {
                if (match(list[i]))
                {
                    ret = list[i];
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Always returns a new list, empty when nothing matches; the source list is not changed.
        /// </summary>
        public static List<T> FindAll<T>(this List<T> list, Func<T, bool> match)
        {
            List<T> matches = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                if (match(list[i]))
                {
                    matches.Add(list[i]);
                }
            }
            return matches;
        }
        public static bool Exists<T>(this List<T> list, Func<T, bool> match)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (match(list[i]))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Point is a struct, so these helpers return a new point and leave p1 unchanged.
        /// </summary>
        public static Point Add(this Point p1, int X, int Y) { return new Point(p1.X + X, p1.Y + Y); }
        public static Point Add(this Point p1, Point p2) { return new Point(p1.X + p2.X, p1.Y + p2.Y); }

        public static Point Substract(this Point p1, int X, int Y) { return new Point(p1.X - X, p1.Y - Y); }
        public static Point Substract(this Point p1, Point p2) { return new Point(p1.X - p2.X, p1.Y - p2.Y); }

        public static Point Multiply(this Point p1, int factor) { return new Point(p1.X * factor, p1.Y * factor); }
        public static Point Multiply(this Point p1, int factorX, int factorY) { return new Point(p1.X * factorX, p1.Y * factorY); }

        public static int PointDistance(this Point p1, Point p2) 
        {
            return 1;
        }
    }
}
