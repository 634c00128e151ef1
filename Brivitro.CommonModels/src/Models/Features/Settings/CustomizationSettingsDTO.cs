/*
 * Holds homepage, login page, logo and catalog name settings. The free-text fields are marked with
 * XSSProtection. Only the three image content strings have setters, so they can be replaced after
 * construction while every other property stays init-only.
 */
using Brivitro.CommonModels.Attributes;

namespace Brivitro.CommonModels.Models.Features.Settings;

public class CustomizationSettingsDTO
{
    [XSSProtection] public string HomepageTitle { get; init; }
    [XSSProtection] public string HomepageContent { get; init; }
    [XSSProtection] public string LoginPageContent { get; init; }
    public string LoginPageBackgroundImage { get; set; }
    [XSSProtection] public string LoginPageBackgroundImageName { get; init; }
    public string LogoImage { get; set; }
    public string LogoImageName { get; init; }
    public string LoginLogoImage { get; set; }
    public string LoginLogoImageName { get; init; }
    public bool LogoImageUpdate { get; init; }
    public bool BackgroundImageUpdate { get; init; }
    [XSSProtection] public string DataCatalogName { get; init; }
}
