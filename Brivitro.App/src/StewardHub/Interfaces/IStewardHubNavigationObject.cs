/*
 * Navigation item contract with an editable completion flag, name and counter, and a read-only
 * image.
 */
using System.Drawing;

namespace Brivitro.App.StewardHub.Interfaces;

public interface IStewardHubNavigationObject
{
    public bool Completed { get; set; }
    public string Name { get; set; }
    public int Counter { get; set; }
    public Image ObjectImage { get; }
}
