/*
 * Flattens Analysis Services cubes into one mixed list of objects. For each cube it adds, in
 * order, measure groups each followed by their measures, calculated measures parsed from the MDX
 * script commands, KPIs and cube dimensions. Entries that lack a name or another required property
 * are skipped. Any exception ends the walk, goes to the shared handler, and whatever was gathered
 * up to that point is returned.
 */
using System.Collections.Generic;
using Brivitro.App.Data.SsasMultidimensional.Helpers;
using Brivitro.App.Data.SsasMultidimensional.Model;
using Brivitro.App.Tools.Exceptions;
using Microsoft.AnalysisServices;
namespace Brivitro.App.Data.SsasMultidimensional.Processors
{
    public static class CubesColumnsProcessor
    {
        /// <summary>
        /// Null input gives an empty list rather than an exception. Callers receive objects of
        /// several types and must test each entry's type.
        /// </summary>
        public static List<object> GetCubesColumns(IEnumerable<Cube> cubes)
        {
            List<object> cubeObjects = new List<object>();

            if (cubes == null) return cubeObjects;

            try
            {
                foreach (Cube cube in cubes)
                {
                    foreach (MeasureGroup measureGroup in cube.MeasureGroups)
                    {
                        // A group that fails this check is skipped together with all of its
                        // measures. A group that passes is added before its measures, so each
                        // measure follows its own group in the list.
                        if (measureGroup?.Name != null && measureGroup?.Type != null)
                        {
                            cubeObjects.Add(measureGroup);

                            foreach (Measure measure in measureGroup.Measures)
                            {
                                if (measure?.Name != null && measure?.DataType != null && measure?.Parent?.Measures != null)
                                {
                                    cubeObjects.Add(measure);
                                }
                            }
                        }
                    }

                    foreach (MdxScript mdxScript in cube.MdxScripts)
                    {
                        foreach (Command command in mdxScript.Commands)
                        {
                            // Each command's text is parsed through the regex helper. A null
                            // result, or one without calculations, adds nothing for that command.
                            ParsedText parsedScript = SsasMultidimensionalRegexHelper.ParseCommandScript(command.Text);
                            if (parsedScript?.Calculations != null)
                            {
                                foreach (CalculatedMeasure calc in parsedScript.Calculations)
                                {
                                    if (!string.IsNullOrWhiteSpace(calc?.Name))
                                    {
                                        // The display folder, when present, is prefixed after the
                                        // cube prefix is stripped. For example, if the helper
                                        // returns [Margin] and the folder is Finance, the stored
                                        // name becomes [Finance].[Margin].
                                        calc.Name = SsasMultidimensionalRegexHelper.RemoveCurrentCubePrefixRegex(calc.Name);

                                        if (!string.IsNullOrWhiteSpace(calc.DisplayFolder))
                                        {
                                            calc.Name = $"[{calc.DisplayFolder}].{calc.Name}";
                                        }
                                        // Parsed calculations are given their owner here: the cube
                                        // name, and the name of the cube's parent as the database
                                        // name.
                                        calc.CubeName = cube.Name;
                                        calc.DatabaseName = cube.Parent.Name;
                                        cubeObjects.Add(calc);
                                    }
                                }
                            }
                        }
                    }

                    foreach (Kpi kpi in cube.Kpis)
                    {
                        if (kpi?.Name != null)
                        {
                            cubeObjects.Add(kpi);
                        }
                    }

                    foreach (CubeDimension cubeDimension in cube.Dimensions)
                    {
                        if (cubeDimension?.Name != null)
                        {
                            cubeObjects.Add(cubeDimension);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // One failing cube also stops every cube after it; the list keeps everything added
                // before the failure.
                GeneralExceptionHandling.Handle(ex);
            }
            return cubeObjects;
        }
    }
}
