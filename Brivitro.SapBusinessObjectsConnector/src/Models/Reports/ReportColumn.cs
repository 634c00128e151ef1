using System;
using Brivitro.SapBusinessObjectsConnector.Models.Helpers;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// Report column can be a Formula or an Axe
    /// </summary>
    public class ReportColumn
    {
        /// <summary>
        /// External id of the report column
        /// </summary>
        public string ExternalId { get; }

        /// <summary>
        /// External id of the report table
        /// </summary>
        public string TableExternalId { get; }

        /// <summary>
        /// Name of the column
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Path of the column - contains names of the object tree parents
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// Level of the column in the hierarchy
        /// </summary>
        public int Level { get; }

        /// <summary>
        /// Display order of the column
        /// </summary>
        public int Position { get; }

        /// <summary>
        /// The data type of the report column. For elements of type Variable, this is Qualification (e.g., Time, Number, Text, Yes/No, Money(!!!), Date/Time)
        /// </summary>
        public string Type { get; }

        /// <summary>
        /// The internal data type of the report column. For elements of type Variable, this is DataType (e.g., double, time, text, yesOrNo, amount, dateTime )
        /// </summary>
        public string DataType { get; }
        /// <summary>
        /// Aggregation function of the report column - Min, Max, Sum etc.
        /// </summary>
        public string AggregationFunction { get; }

        /// <summary>
        /// Formula of the report column
        /// </summary>
        public string Formula { get; }

        /// <summary>
        /// External id of the parent report column
        /// </summary>
        public string ParentExternalId { get; }

        /// <summary>
        /// Data object id the column's formula refers to
        /// </summary>
        public string DataObjectId { get; }

        /// <summary>
        /// Constructor for Formula
        /// </summary>
        /// <param name="element"></param>
        /// <param name="elementSpecification"></param>
        /// <param name="parentId"></param>
        /// <param name="path"></param>
        /// <param name="position"></param>
        /// <param name="level"></param>
        /// <param name="tableExternalId"></param>
        public ReportColumn(Element element, ElementSpecification elementSpecification, int? parentId, string path, int position, int level, string tableExternalId)
        {
            // element is dereferenced here without a null check, so a null element throws before
            // any other property is set, even though later lines use element?.
            ExternalId = element.Id.ToString();
            Path = path;
            Position = position;
            Level = level;
            ParentExternalId = parentId?.ToString() ?? string.Empty;
            TableExternalId = tableExternalId;
            // A blank or whitespace element name falls back to the formula text, so an unnamed
            // column is labelled by its expression and may be null when there is no specification.
            Name = !string.IsNullOrWhiteSpace(element.Name) ? element.Name : elementSpecification?.Content?.Expression?.ContentFormula?.Value;
            Type = elementSpecification?.Content?.Expression?.ContentFormula?.Qualification;
            // The element's own type takes precedence; the formula's data type is used only when
            // element.Type is null, not when it is empty.
            DataType = element?.Type ?? elementSpecification?.Content?.Expression?.ContentFormula?.DataType; // https://help.sap.com/viewer/d9986bc6d6024ccea7d96b968b7cd05f/4.2.8/en-US/SAP_BusinessObjects_XML_Report_Content_Specification.pdf
            Formula = elementSpecification?.Content?.Expression?.ContentFormula?.Value;

            DataObjectId = elementSpecification?.Content?.Expression?.ContentFormula?.DataObjectId;
        }

        /// <summary>
        /// Constructor for Axe
        /// </summary>
        /// <param name="axe"></param>
        /// <param name="parentId"></param>
        /// <param name="path"></param>
        /// <param name="position"></param>
        /// <param name="level"></param>
        /// <param name="tableExternalId"></param>
        public ReportColumn(Axe axe, string parentId, string path, int position, int level, string tableExternalId)
        {
            ParentExternalId = parentId ?? string.Empty;
            // The id is built by joining with a dot, for example parent "12" and axe id 3 give
            // "12.3"; with no parent it starts with a dot, as in ".3".
            ExternalId = $"{ParentExternalId}.{axe.Id}";
            Path = path;
            Position = position;
            Level = level;
            TableExternalId = tableExternalId;
            // Name and DataType both take the axe role, since an axe has no separate name or type
            // here; Type, Formula and DataObjectId stay null.
            Name = axe?.Role;
            DataType = axe?.Role;
        }

        public ReportColumn(Formula formula, string parentId, string path, int position, int level, string tableExternalId)
        {
            ParentExternalId = parentId ?? string.Empty;
            Path = path;
            Position = position;
            Level = level;
            TableExternalId = tableExternalId;



            // Every text field defaults to an empty string so that the hash input below never
            // contains null.
            Name = formula?.Value ?? string.Empty;
            DataType = formula?.DataType ?? string.Empty;
            Formula = formula?.Value ?? string.Empty;
            Type = formula?.Qualification ?? string.Empty;

            // The id is derived from content rather than from a source id, so two formulas with
            // the same parent, text, data type and qualification get the same ExternalId.
            ExternalId = HashHelper.ComputeSHA256Hash(ParentExternalId + Name + DataType + Type);



            // formula is dereferenced without ?. here, so a null formula throws at this point even
            // though the lines above tolerate null.
            DataObjectId = formula.DataObjectId;
        }

    }
}
