// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils.Extensions): small extension helpers.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Extensions
{
    public static class RectangleExtensions
    {
        public static Rectangle WithX(this Rectangle rect, int x) { rect.X = x; return rect; }
        public static Rectangle WithY(this Rectangle rect, int y) { rect.Y = y; return rect; }
        public static Rectangle WithWidth(this Rectangle rect, int width) { rect.Width = width; return rect; }
        public static Rectangle WithHeight(this Rectangle rect, int height) { rect.Height = height; return rect; }
        public static Rectangle WithOffset(this Rectangle rect, Point offset) { rect.Offset(offset); return rect; }
        public static Rectangle WithOffset(this Rectangle rect, int x, int y) { rect.Offset(x, y); return rect; }
        public static Rectangle WithInflate(this Rectangle rect, int width, int height) { rect.Inflate(width, height); return rect; }

        /// <summary>The rectangle shrunk by the padding on each side.</summary>
        public static Rectangle ApplyPadding(this Rectangle rect, System.Windows.Forms.Padding padding)
        {
            return new Rectangle(rect.X + padding.Left, rect.Y + padding.Top, rect.Width - padding.Horizontal, rect.Height - padding.Vertical);
        }

        /// <summary>A rectangle of the given size centred in this one.</summary>
        public static Rectangle GetCenterRect(this Rectangle rect, Size size)
        {
            return new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
        }
    }

    public static class SizeExtensions
    {
        /// <summary>A rectangle of this size centred in the bounds.</summary>
        public static Rectangle AlignWith(this Size size, Rectangle bounds)
        {
            return new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
        }
    }

    public static class DictionaryExtensions
    {
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> create)
        {
            if (!dictionary.TryGetValue(key, out TValue value))
            {
                value = create(key);
                dictionary[key] = value;
            }
            return value;
        }
    }

    public static class CollectionExtensions
    {
        /// <summary>Removes every item the predicate matches.</summary>
        public static void Remove<T>(this IList<T> collection, Func<T, bool> predicate)
        {
            for (int i = collection.Count - 1; i >= 0; i--)
            {
                if (predicate(collection[i]))
                {
                    collection.RemoveAt(i);
                }
            }
        }
    }
}
