using System.Linq;

namespace Brivitro.Helpers.Extensions
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Swaps rows and columns of a jagged array: item [i][j] becomes item [j][i]. The rows are
        /// expected to have equal length; a shorter row gives default(T) for its missing items.
        /// </summary>
        public static T[][] Transpose<T>(this T[][] source)
        {
            if (source == null)
                return null;
            if (source.Length == 0)
                return new T[0][];

            int columnsCount = source.Max(x => x.Length);
            var result = new T[columnsCount][];
            for (int j = 0; j < columnsCount; j++)
            {
                result[j] = new T[source.Length];
                for (int i = 0; i < source.Length; i++)
                    result[j][i] = j < source[i].Length ? source[i][j] : default;
            }
            return result;
        }
    }
}
