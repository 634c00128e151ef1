/*
 * Wraps a stored workflow status model and picks a display colour according to whether the current
 * skin is dark. CurrentColorString chooses the dark-theme or light-theme string, and CurrentColor
 * parses that string into an opaque colour.
 */
using Brivitro.App.Tools.UI;
using Brivitro.Model.Data.Workflows;
using System;
using System.Drawing;

namespace Brivitro.App.Workflows.Models
{
    public class WorkflowStatusObject
    {
        private WorkflowStatusModel fan;

        public WorkflowStatusObject(WorkflowStatusModel status)
        {
            fan = status;
        }

        public int WorkflowStatusId => fan.WorkflowStatusId;
        public int WorkflowId => fan.WorkflowId;
        public string Name => fan.Name;
        public string Description => fan.Description;
        public string ColorLightTheme => fan.ColorLightTheme;
        public string ColorDarkTheme => fan.ColorDarkTheme;
        public int Sort => fan.Sort;
        public string CurrentColorString
        {
            get
            {
                if (SkinsManager.IsCurrentSkinDark)
                {
                    return ColorDarkTheme;
                }
                else
                {
                    return ColorLightTheme;
                }
            }
        }

        public Color CurrentColor
        {
            get { 
                // The string is parsed as hexadecimal, and OR-ing in 0xff000000 forces full alpha.
                // For example, "FF0000" becomes 0x00FF0000, which turns into 0xFFFF0000, opaque
                // red. Text that is not valid hex throws.
                return Color.FromArgb(Convert.ToInt32(CurrentColorString, 16) | unchecked((int)0xff000000));
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
