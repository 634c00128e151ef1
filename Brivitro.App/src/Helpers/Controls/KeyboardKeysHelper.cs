/*
 * Reports whether a key is one of the four arrow keys; values carrying modifier flags give false.
 */
using System.Windows.Forms;

namespace Brivitro.App.Helpers.Controls;

public static class KeyboardKeysHelper
{
    public static bool IsArrowKey(Keys key)
    {
        return key switch
        {
            Keys.Left or Keys.Right or Keys.Up or Keys.Down => true,
            _ => false,
        };
    }
}
