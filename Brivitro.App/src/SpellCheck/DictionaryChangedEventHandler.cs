/*
 * Callback signature carrying only a CultureInfo and returning nothing.
 */
using System.Globalization;

namespace Brivitro.App.SpellCheck;

public delegate void DictionaryChangedHandler(CultureInfo cultureInfo);
