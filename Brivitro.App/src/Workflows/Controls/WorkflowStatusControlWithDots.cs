/*
 * Extends WorkflowStatusControl so that each status shows a coloured dot. After the base has bound
 * the data, SetSvgImages asks the controller for SVG markup for each distinct colour, parses it,
 * and sets the result as the HTML images of the inherited workflowComboBoxEdit. The images are
 * keyed by colour string, which is the same key the display text's <image=...> tag names. The
 * selection-change override is empty, so it replaces the base class's reaction with nothing.
 */
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;

namespace Brivitro.App.Workflows.Controls
{
    public sealed class WorkflowStatusControlWithDots : WorkflowStatusControl
    {
        public WorkflowStatusControlWithDots()
        {
        }

        public override void SetDataSource(List<WorkflowStatusObject> statuses, int? statusId, IWorkflowsDataController workflowsDataController)
        {
            // The base binding runs first, and the image collection is then rebuilt and replaced
            // on every call.
            base.SetDataSource(statuses, statusId, workflowsDataController);
            SetSvgImages(statuses, workflowsDataController);
        }

        private void SetSvgImages(List<WorkflowStatusObject> list, IWorkflowsDataController workflowsDataController)
        {
            // Anonymous types compare by value, so statuses sharing a colour collapse: five
            // statuses in three colours give three images.
            var images = list
                .Select(x => new { x.CurrentColor, x.CurrentColorString })
                .ToHashSet().ToList();

            var svgImageCollection = new SvgImageCollection();

            foreach (var item in images)
            {
                using (var memoryStream = new System.IO.MemoryStream())
                {
                    using (var streamWriter = new System.IO.StreamWriter(memoryStream))
                    {
                        streamWriter.Write(workflowsDataController.GetOrAddStatusColorSvgImage(item.CurrentColor));
                        // Flush moves the buffered text into the stream, and rewinding below is
                        // needed because writing leaves the position at the end, where FromStream
                        // would read nothing.
                        streamWriter.Flush();

                        memoryStream.Position = 0;
                        var svgImage = DevExpress.Utils.Svg.SvgImage.FromStream(memoryStream);
                        svgImageCollection.Add(item.CurrentColorString, svgImage);
                    }
                }
            }

            workflowComboBoxEdit.Properties.HtmlImages = svgImageCollection;
        }

        protected override void workflowComboBoxEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            var workflow = e.Value as WorkflowStatusObject;
            if (workflow != null)
            {
                // The dot is followed by the plain name, without the base factory's bold markup.
                e.DisplayText = "<image=" + workflow.CurrentColorString + "> " + workflow.Name;
            }
        }

        protected override void workflowComboBoxEdit_SelectedValueChanged(object sender, EventArgs e)
        {
        }
    }
}
