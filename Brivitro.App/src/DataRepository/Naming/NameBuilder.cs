using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Naming.Generators;

namespace Brivitro.App.DataRepository.Naming
{
    /// <summary>
    /// Builds the display name of a model with the generator of its kind:
    /// NameBuilder.For(table).Full().Build(currentDocumentation).
    /// </summary>
    public class NameBuilder
    {
        private readonly IModel model;
        private readonly NameOptions options = new NameOptions();

        private NameBuilder(IModel model)
        {
            this.model = model;
        }

        public static NameBuilder For(IModel model)
        {
            return new NameBuilder(model);
        }

        /// <summary>
        /// The name with its title.
        /// </summary>
        public NameBuilder WithTitle()
        {
            options.Title = true;
            return this;
        }

        /// <summary>
        /// The name with its schema.
        /// </summary>
        public NameBuilder WithSchema()
        {
            options.Schema = true;
            return this;
        }

        /// <summary>
        /// The name with its documentation, schema and title.
        /// </summary>
        public NameBuilder Full()
        {
            options.Documentation = true;
            options.Schema = true;
            options.Title = true;
            return this;
        }

        /// <param name="currentDocumentation">The documentation the name is shown in; its own documentation is not repeated.</param>
        /// <param name="showSchema">Show the schema even where the documentation does not.</param>
        public string Build(IDocumentation currentDocumentation = null, bool showSchema = false)
        {
            options.CurrentDocumentation = currentDocumentation;
            options.SchowSchema = showSchema;
            return GetGenerator()?.Generate(model, options);
        }

        /// <summary>
        /// Views, SQL queries and functions are checked before the kinds they share members with.
        /// </summary>
        private INameGenerator GetGenerator()
        {
            return model switch
            {
                IView => new ViewNameGenerator(),
                ISqlQuery => new SqlQueryNameGenerator(),
                ITable => new TableNameGenerator(),
                IFunction => new FunctionNameGenerator(),
                IProcedure => new ProcedureNameGenerator(),
                IStructure => new StructureNameGenerator(),
                IDocumentation => new DocumentationNameGenerator(),
                IDomain => new DomainNameGenerator(),
                IArea => new AreaNameGenerator(),
                IGlossary => new GlossaryNameGenerator(),
                ITerm => new TermNameGenerator(),
                ILookup => new LookupNameGenerator(),
                IRepositoryModel => new RepositoryNameGenerator(),
                _ => null
            };
        }
    }
}
