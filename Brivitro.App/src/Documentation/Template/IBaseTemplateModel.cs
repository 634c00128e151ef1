/*
 * Contract for a template model: name, description, type, nullable customizable flag, stored
 * exception, and read-only core file path.
 */
using System;

namespace Brivitro.App.Documentation.Template;

public interface IBaseTemplateModel
{
    String Name { get; set; }
    String Description { get; set; }
    TemplateTypeEnum.TemplateType Type { get; set; }
    Boolean? IsCustomizable { get; set; }
    Exception ExceptionValue { get; set; }
    String CoreTemplateFilePath { get; }
}
