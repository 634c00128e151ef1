/*
 * Holds one package variable's name, namespace, data type and value, copied from its XML model,
 * with a lazily built VariableName that combines namespace and name.
 */
using Brivitro.SSISConnector.DtsxParser.Shared;
using System;
using System.Linq;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Variable
    {
        private VariableName variableName;
        public string Name { get; set; }
        public string Namespace { get; set; }
        public string DataType { get; set; }
        public VariableName VariableName
        {
            get
            {
                // Built on first read and cached, so later changes to Name or Namespace don't
                // change it.
                if (variableName == null)
                {
                    variableName = new VariableName(Namespace, Name);
                }
                return variableName;
            }
            private set
            {
                variableName = value;
            }
        }
        public string Value { get; set; }

        public Variable(XmlModels.Variable variable)
        {

            // Attributes take precedence; the first matching Property element is the fallback.
            Name = variable.ObjectName ?? variable.Properties.Where(p => p.Name.Equals("ObjectName")).Select(p => p.Value).FirstOrDefault();
            Namespace = variable.Namespace ?? variable.Properties.Where(p => p.Name.Equals("Namespace")).Select(p => p.Value).FirstOrDefault();
            
            DataType = variable.VariableValue.DataType;
            Value = variable.VariableValue.Value;
        }
    }
}
