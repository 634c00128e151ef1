using System.Collections.Generic;

namespace Brivitro.App.Data.SsasMultidimensional.Model
{
    /// <summary>
    /// What was read out of one command of a cube's MDX script: the calculated members it creates.
    /// </summary>
    public class ParsedText
    {
        public List<CalculatedMeasure> Calculations { get; } = new List<CalculatedMeasure>();
    }
}
