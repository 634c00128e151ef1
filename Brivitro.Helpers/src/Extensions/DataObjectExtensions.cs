using System.Windows.Forms;

namespace Brivitro.Helpers.Extensions
{
    public static class DataObjectExtensions
    {
        /// <summary>
        /// The dragged data of the given type: stored under that type, or under any other format
        /// of the data object; null when there is none.
        /// </summary>
        public static T GetTypedDataObject<T>(this IDataObject dataObject) where T : class
        {
            if (dataObject == null)
            {
                return null;
            }

            if (dataObject.GetData(typeof(T)) is T typedData)
            {
                return typedData;
            }

            foreach (string format in dataObject.GetFormats())
            {
                if (dataObject.GetData(format) is T data)
                {
                    return data;
                }
            }

            return null;
        }
    }
}
