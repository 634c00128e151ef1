/*
 * Parses a package document into a tree of containers and tasks, sending both the string and the
 * stream input through one XmlSerializer path. Loading sets the name, variables and parameters,
 * then walks the executables depth-first. Sequence, for-each and for loops become containers, and
 * every other executable becomes a task built by TaskFactory. Top-level containers go into
 * Containers and nested ones into their parent's ChildContainers, but tasks at any depth all land
 * in Tasks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using static Brivitro.SSISConnector.DtsxParser.Shared.ExecutableType;
using Brivitro.SSISConnector.DtsxParser.XmlModels;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Package
    {
        public string Name { get; private set; }
        public string FileName { get; set; }
        public List<Task> Tasks { get; private set; } = new List<Task>();
        public List<Container> Containers { get; private set; } = new List<Container>();
        public List<Variable> Variables { get; set; }
        public List<PackageParameter> PackageParameters { get; private set; }
        public List<ConnectionManager> ExternalConnectionManagers { get; set; }

        public Package()
        {
            ExternalConnectionManagers = new List<ConnectionManager>();
        }

        /// <summary>
        /// The list is kept by reference, so a project passing its ConnectionManagers shares that
        /// same list object with the package.
        /// </summary>
        public Package(List<ConnectionManager> connectionManagers)
        {
            ExternalConnectionManagers = connectionManagers;
        }

        public void LoadFromDtsx(string dtsxString)
        {
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(dtsxString)))
            {
                LoadFromXmlReader(xmlReader);
            }
        }

        public void LoadFromDtsxStream(Stream stream)
        {
            using (XmlReader xmlReader = XmlReader.Create(stream))
            {
                LoadFromXmlReader(xmlReader);
            }
        }

        private void LoadFromXmlReader(XmlReader reader)
        {
            var serializer = new XmlSerializer(typeof(PackageExecutable));
            PackageExecutable p = (PackageExecutable)serializer.Deserialize(reader);

            // Same rule as for containers: the ObjectName attribute first, then the ObjectName
            // property.
            Name = p.ObjectName ?? p.Property.Where(p => p.Name.Equals("ObjectName")).Select(p => p.Value).FirstOrDefault();
            Variables = p.Variables != null ? p.Variables.Select(var => new Variable(var)).ToList() : new List<Variable>();
            // A missing parameter section becomes an empty list, so PackageParameters can be
            // enumerated after any load.
            PackageParameters = p.PackageParameters ?? new List<PackageParameter>();
            // The tasks are read while ExternalConnectionManagers still holds the project-level
            // managers passed to the constructor, so their references resolve; it then holds the
            // package's own list, which may be null.
            ParseExecutablesInPackage(p, Containers, Tasks);
            ExternalConnectionManagers = p.ConnectionManagers;
        }

        private void ParseExecutablesInPackage(PackageExecutable package, List<Container> containers, List<Task> tasks)
        {
            foreach (var nonPackageExecutable in package.Executables)
            {
                ParseExecutables(nonPackageExecutable, package, containers, tasks);
            }
        }
        /// <summary>
        /// Recursive step: container becomes the parent passed to this executable's children, so
        /// each child knows its nearest enclosing container; a top-level call passes no parent.
        /// </summary>
        private void ParseExecutables(NonPackageExecutable nonPackageExecutable, PackageExecutable packageExecutable, List<Container> containers, List<Task> tasks, Container parentContainer = null)
        {
            Container container = null;
            if (IsNonPackageExecutableContainer(nonPackageExecutable))
            {
                container = new Container();
                container.Init(nonPackageExecutable, this);
                container.ParentContainer = parentContainer;
                containers.Add(container);
            }
            else
            {
                var task = TaskFactory.CreateTask(nonPackageExecutable, packageExecutable, parentContainer, this);
                tasks.Add(task);

                // A task inside a container is recorded twice, in the package-wide list and in
                // that container's own Tasks.
                if (parentContainer != null)
                {
                    parentContainer.Tasks.Add(task);
                }
            }
            foreach (var executable in nonPackageExecutable.Executables)
            {
                // Children of a container go into that container's ChildContainers rather than the
                // list passed in, which keeps Containers to top-level containers only.
                ParseExecutables(executable, packageExecutable, container.ChildContainers, tasks, container);
            }
        }

        private bool IsNonPackageExecutableContainer(NonPackageExecutable nonPackageExecutable)
        {
            switch (nonPackageExecutable.GetExecutableType())
            {
                case ExecutableTypeEnum.SEQUENCE:
                case ExecutableTypeEnum.FOREACHLOOP:
                case ExecutableTypeEnum.FORLOOP:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns an empty string for a missing name and cuts a longer name to its first 500
        /// characters, storing the cut value back in Name.
        /// </summary>
        public string GetName()
        {
            if (Name == null)
                return string.Empty;
            if (Name.Length > 500)
                Name = Name.Substring(0, 500);
            return Name;
        }

        /// <summary>
        /// Matches the form Namespace::Name, e.g. "User::Count" for Namespace "User" and Name
        /// "Count"; Variables is assigned by a load, so a load must run first.
        /// </summary>
        public Variable GetVariableByName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;

            return Variables.FirstOrDefault(v => v.Namespace + "::" + v.Name == name);
        }
    }
}
