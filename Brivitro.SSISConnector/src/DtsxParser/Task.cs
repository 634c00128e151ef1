/*
 * Represents one executable step of a package with its connections, variables and pipeline data,
 * and knows its enclosing container and package. Its display name is built from the chain of
 * container names. Variable lookup searches the task, then its containers, then the package.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brivitro.SSISConnector.DtsxParser.Shared;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Task
    {
        public string Name { get; set; }
        public string UnmodifiedName { get; set; }
        public string Description { get; set; }
        public string Command { get; set; }
        public Package Package { get; set; }
        public Container ParentContainer { get; set; }
        public List<Connection> Connections { get; set; } = new();
        public List<Variable> Variables { get; set; }
        public List<PipelineComponentInput> Inputs { get; internal set; }
        public List<PipelineComponentOutput> Outputs { get; internal set; }
        public List<PipelineComponent> PipelineComponents { get; internal set; }
        public bool IsLineageCreated { get; set; }
        public string FullPath { get; set; }
        public string LocalPath { get; set; }
        public string RemotePath { get; set; }
        public string FileName { get; set; }
        public string ConnectionFieldValue { get; set; }

        /// <summary>
        /// Returns 0 until GetDisplayName has run for a task inside a container, since only that
        /// path sets UnmodifiedName.
        /// </summary>
        public int GetUnmodifiedNameLenght()
        {
            if (UnmodifiedName == null)
                return 0;
            return UnmodifiedName.Length;
        }

        public string GetDisplayName()
        {
            StringBuilder stringBuilder = new StringBuilder();

            // A task without a container uses its own Name, trimmed to 500 characters in place,
            // and leaves UnmodifiedName unchanged.
            if (this.ParentContainer == null)
            {
                if (Name.Length > 500)
                    Name = Name.Substring(0, 500);
                return Name;
            }

            else
            {
                GetDisplayName(stringBuilder, this.ParentContainer);
            }

            stringBuilder.Append(this.Name);

            // Over 500 characters, the front is dropped so that the task's own name at the end
            // survives.
            if (stringBuilder.Length > 500)
            {
                stringBuilder.Remove(0, stringBuilder.Length - 500);
            }

            UnmodifiedName = stringBuilder.ToString();

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Each call prepends one container name and a dot, innermost first: a task "Load" in
        /// "Loop" inside "Seq" gives "Loop.", then "Seq.Loop.", then "Seq.Loop.Load".
        /// </summary>
        private void GetDisplayName(StringBuilder stringBuilder, Container container)
        {
            stringBuilder.Insert(0, container.Name + ".");

            if (container.ParentContainer != null)
            {
                GetDisplayName(stringBuilder, container.ParentContainer);
            }
        }

        /// <summary>
        /// The full name is parsed into a VariableName before comparing; the search goes through
        /// the task's own variables, then the container chain via Container.GetVariable, then the
        /// package.
        /// </summary>
        public Variable GetVariableByFullName(string fullVariableName)
        {
            VariableName variableName = new VariableName();
            variableName.Init(fullVariableName);

            Variable variable = null;
            if (Variables != null)
                variable = Variables.Where(var => var.VariableName.Equals(variableName)).FirstOrDefault();
            if (variable == null && ParentContainer != null)
                variable = Container.GetVariable(variableName, ParentContainer);
            if (variable == null && Package != null && Package.Variables != null)
                variable = Package.Variables.Where(var => var.VariableName.Equals(variableName)).FirstOrDefault();
            return variable;
        }
    }
}
