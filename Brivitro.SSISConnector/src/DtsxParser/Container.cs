/*
 * Models a sequence or loop container in a package. It takes its name, description and variables
 * from the deserialized executable and links to its parent container and owning package. Variable
 * lookup walks outward from the container through its parents and ends at the package.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Brivitro.SSISConnector.DtsxParser.Shared.ExecutableType;
using Brivitro.SSISConnector.DtsxParser.XmlModels;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Container
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Container ParentContainer { get; set; }
        public List<Task> Tasks { get; set; } = new List<Task>();
        public List<Container> ChildContainers { get; set; } = new List<Container>();
        public Package Package { get; set; }
        public List<Variable> Variables { get; set; }

        public Container()
        {

        }

        public void Init(NonPackageExecutable nonPackageExecutable, Package package)
        {
            // The ObjectName attribute wins; when it is null, the first property named ObjectName
            // is used, or null if there is none. Description follows the same rule.
            Name = nonPackageExecutable.ObjectName ?? nonPackageExecutable.Properties.Where(p => p.Name.Equals("ObjectName")).Select(p => p.Value).FirstOrDefault();
            Description = nonPackageExecutable.Description ?? nonPackageExecutable.Properties.Where(p => p.Name.Equals("Description")).Select(p => p.Value).FirstOrDefault();
            this.Package = package;

            Variables = nonPackageExecutable.Variables != null ? nonPackageExecutable.Variables.Select(var => new Variable(var)).ToList() : new List<Variable>();
        }

        /// <summary>
        /// Returns the first variable with a matching name in this container, then recursively in
        /// each parent, then in the package. container must not be null.
        /// </summary>
        internal static Variable GetVariable(Shared.VariableName variableName, Container container)
        {
            Variable variable = null;
            if (container.Variables != null)
            {
                variable = container.Variables.Where(var => var != null && var.VariableName == variableName).FirstOrDefault();
            }
            if (variable == null && container.ParentContainer != null)
                variable = GetVariable(variableName, container.ParentContainer);
            if (variable == null && container.Package != null && container.Package.Variables != null)
                variable = container.Package.Variables.Where(var => var != null && var.VariableName == variableName).FirstOrDefault();
            return variable;
        }
    }
}
