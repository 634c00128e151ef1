/*
 * Defines a data-quality rule: its type, dimension, target object type, definition texts,
 * parameters and restrictions. Each DqRuleInstances record applies the rule through RuleId and
 * appears in the collection here, which the constructor starts empty.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqRuleDefinitions : CustomFieldsData, IMetadata
    {
        public DqRuleDefinitions()
        {
            DqRuleInstances = new List<DqRuleInstances>();
        }

        public int RuleId { get; set; }
        public string Name { get; set; }
        public string Library { get; set; }
        public string ObjectType { get; set; }
        public string Type { get; set; }
        public string Dimension { get; set; }
        public bool IsBuiltIn { get; set; }
        public bool IsExternal { get; set; }
        /// <summary>
        /// SavingFailedRowsEnabled here and SaveFailedRows on each instance are separate flags, and
        /// this class does not link one to the other.
        /// </summary>
        public bool SavingFailedRowsEnabled { get; set; }
        public string ClrFunctionName { get; set; }
        public string DataTypes { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public string TestedRowsCountDefinition { get; set; }
        public string Parameters { get; set; }
        public string LikePattern { get; set; }
        public string Restrictions { get; set; }
        /// <summary>
        /// In the same way, NullCanBeError here is independent of NullIsError on instances.
        /// </summary>
        public bool NullCanBeError { get; set; }

        public virtual ICollection<DqRuleInstances> DqRuleInstances { get; set; }
    }
}
