// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): the measures of all measure groups of a cube.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AnalysisServices
{
    public class MeasureEnumerator : IEnumerable<Measure>
    {
        private readonly Cube cube;

        public MeasureEnumerator(Cube cube)
        {
            this.cube = cube;
        }

        public IEnumerator<Measure> GetEnumerator() => cube.MeasureGroups.SelectMany(measureGroup => measureGroup.Measures).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
