/*
 * Keeps one shared DevExpress text editor per display variant, so grid cells can show an icon
 * beside their text without building a new editor for each row. Each public Get method builds a
 * key from its arguments and looks in its own static dictionary. If there is no entry, it creates
 * the editor with the matching Create method and stores it. Cached editors live as long as the
 * process and are shared by every caller with the same key, so changing a returned editor changes
 * it everywhere that key is used. ToolTipOnEditorImage is a separate hit test that reports whether
 * a grid point lies on such an icon.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using Brivitro.App.Tools;
using Brivitro.App.UserManagement.Enums;
using Brivitro.Helpers.Validation;
using Brivitro.Scheduler.Enums;
using System.Drawing;

namespace Brivitro.App.Forms.Helpers
{
    public static class RepositoryItemsWithIcons
    {
        /// <summary>
        /// One cache per editor family. Keys are whatever values the matching Get method combines,
        /// so equal keys always return the same instance.
        /// </summary>
        private static readonly Dictionary<JobType, RepositoryItem> schedulerTasksEditors = new Dictionary<JobType, RepositoryItem>();
        private static readonly Dictionary<string, RepositoryItem> documentationsEditors = new Dictionary<string, RepositoryItem>();
        private static readonly Dictionary<string, RepositoryItem> objectsEditors = new Dictionary<string, RepositoryItem>();
        private static readonly Dictionary<string, RepositoryItem> termsEditors = new Dictionary<string, RepositoryItem>();
        /// <summary>
        /// Keyed on both values because the formatting flag selects an entirely different editor
        /// type.
        /// </summary>
        private static readonly Dictionary<(char valueStatus, bool valueShouldNotBeFormatted), RepositoryItem> lookupValuesEditors = new Dictionary<(char valueStatus, bool valueShouldNotBeFormatted), RepositoryItem>();
        private static readonly Dictionary<string, RepositoryItem> domainValuesEditors = new Dictionary<string, RepositoryItem>();
        private static readonly Dictionary<UserLoginType, RepositoryItem> userManagementEditors = new Dictionary<UserLoginType, RepositoryItem>();
        /// <summary>
        /// Created lazily by the first GetGlossaryEditor call and shared after that.
        /// </summary>
        private static RepositoryItemTextEdit glossaryEditor;

        /// <summary>
        /// Returns true only when the hit is on a row cell, that cell uses a text edit showing a
        /// context image, and the point falls inside the image.
        /// </summary>
        public static bool ToolTipOnEditorImage(GridHitInfo hitInfo)
        {
            if (hitInfo.HitTest == GridHitTest.RowCell)
            {
                GridCellInfo cell = (hitInfo.View.GetViewInfo() as GridViewInfo).GetGridCellInfo(hitInfo);
                if (cell.ViewInfo is DevExpress.XtraEditors.ViewInfo.TextEditViewInfo edit)
                {
                    if (edit.ContextImage == null)
                        return false;

                    // ContextImageBounds is cell-relative, so the grid hit point is shifted by the
                    // cell origin. For example, a cell at (200,40) and a hit at (210,48) give
                    // (10,8).
                    System.Drawing.Point p = hitInfo.HitPoint;
                    p.Offset(-cell.Bounds.X, -cell.Bounds.Y);

                    if (edit.ContextImageBounds.Contains(p))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static RepositoryItem GetLookupValueEditor(char valueStatus, bool valueShouldNotBeFormatted)
        {
            // The factory uses the captured arguments; its tuple parameter is ignored.
            return lookupValuesEditors.GetOrAdd((valueStatus, valueShouldNotBeFormatted), x => CreateLookupValueEditor(valueStatus, valueShouldNotBeFormatted));
        }

        public static RepositoryItem GetDomainEditor(SharedDatabaseClassEnum.DatabaseClass? databaseClass)
        {
            // The database class is first reduced to a type identifier string, so classes that map
            // to the same identifier share one editor.
            string type = SharedDatabaseClassEnum.GetManualTypeIdentificator(databaseClass);
            return domainValuesEditors.GetOrAdd(type, _ => CreateDomainEditor(type));
        }

        public static RepositoryItem GetObjectEditor(string objectType, string objectSubtype, string objectSource, string objectStatus, bool showImage = true)
        {
            // The four strings are joined with underscores, so a null part and an empty part
            // produce the same key. showImage is not in the key: whichever call first creates the
            // editor for a key decides whether later callers with that key see an icon.
            var key = $"{objectType}_{objectSubtype}_{objectSource}_{objectStatus}";
            return objectsEditors.GetOrAdd(key, x => CreateObjectEditor(objectType, objectSubtype, objectSource, objectStatus, showImage));
        }

        public static RepositoryItem GetTermEditor(string termTypeTitle)
        {
            // A null or empty title yields no editor and adds nothing to the cache.
            if (string.IsNullOrEmpty(termTypeTitle))
                return null;
            return termsEditors.GetOrAdd(termTypeTitle, x => CreateTermEditor(termTypeTitle));
        }

        private static RepositoryItem CreateUserManagementEditors(UserLoginType type)
        {
            // OnlyServerLogin, and any value not listed here, falls through to the SQL Server
            // login icon.
            Image image = type switch
            {
                UserLoginType.OnlyInLicenses => Brivitro.Resources.Resources.user_brivitro_only,
                UserLoginType.ServerPlusLicenses => Brivitro.Resources.Resources.user_repository,
                _ => Brivitro.Resources.Resources.user_sqlserver,
            };
            var repositoryItemTextEditWithIcon = new RepositoryItemTextEdit() { ContextImageOptions = { Alignment = ContextImageAlignment.Near, Image = image } };
            return repositoryItemTextEditWithIcon;
        }

        public static RepositoryItem GetUserManagementEditor(bool isLoginExists, bool isInLicenses)
        {
            // Not in licenses gives OnlyServerLogin whatever isLoginExists is. In licenses with a
            // login gives ServerPlusLicenses, and in licenses without one gives OnlyInLicenses.
            UserLoginType type = UserLoginType.OnlyServerLogin;
            if (isInLicenses)
            {
                if (isLoginExists)
                {
                    type = UserLoginType.ServerPlusLicenses;
                }
                else if (!isLoginExists)
                {
                    type = UserLoginType.OnlyInLicenses;
                }
            }
            // Only the three derived login types can become keys, so this cache holds at most
            // three editors.
            return userManagementEditors.GetOrAdd(type, x => CreateUserManagementEditors(x));
        }

        public static RepositoryItemTextEdit GetGlossaryEditor()
        {
            // Lazy single instance; every caller receives the same editor.
            if (glossaryEditor == null)
            {
                glossaryEditor = CreateGlossaryEditor();
            }
            return glossaryEditor;
        }

        public static RepositoryItem GetDocumentationEditor(string documentationType, string documentationClass)
        {
            // The key joins type and class with an underscore; both strings are turned into enums
            // only when the editor is created.
            string key = documentationType + "_" + documentationClass;
            return documentationsEditors.GetOrAdd(key, x => CreateDocumentationEditor(documentationType, documentationClass));
        }

        public static RepositoryItem GetSchedulerTaskEditor(JobType taskType)
        {
            return schedulerTasksEditors.GetOrAdd(taskType, x => CreateSchedulerTaskEditor(taskType));
        }

        private static RepositoryItemTextEdit CreateGlossaryEditor()
        {
            RepositoryItemTextEdit editor = new RepositoryItemTextEdit
            {
                ContextImageOptions =
                {
                    Alignment = ContextImageAlignment.Near,
                    Image = Brivitro.Resources.Resources.glossary_16
                }
            };
            return editor;
        }

        private static RepositoryItemTextEdit CreateDocumentationEditor(string documentationType, string documentationClass)
        {
            RepositoryItemTextEdit editor = new RepositoryItemTextEdit
            {
                ContextImageOptions =
                {
                    Alignment = ContextImageAlignment.Near,
                    Image = IconsSupport.GetDatabaseIconByName16(SharedDatabaseTypeEnum.StringToType(documentationType),
                        SharedObjectTypeEnum.StringToType(documentationClass))
                }
            };
            return editor;
        }

        /// <summary>
        /// Unformatted values get a plain text edit with HTML drawing, a status icon and the shared
        /// length setting. Formatted values get an HTML rich text edit with no icon, so for those
        /// the status part of the cache key does not change the editor.
        /// </summary>
        private static RepositoryItem CreateLookupValueEditor(char valueStatus, bool valueShouldNotBeFormatted)
        {
            if (valueShouldNotBeFormatted)
            {
                var editor = new RepositoryItemTextEdit
                {
                    AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True,
                    AutoHeight = false,
                    ContextImageOptions =
                    {
                        Alignment = ContextImageAlignment.Near,
                    },
                    ContextImage = LookupsHelper.GetImageByStatus(valueStatus)
                };
                LengthValidation.SetDataTypeLength(editor);
                return editor;
            }

            return new RepositoryItemRichTextEdit
            {
                AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True,
                DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html,
                VerticalIndent = 6,
            };
        }

        private static RepositoryItem CreateDomainEditor(string domainType)
        {
            // The icon is chosen by the type identifier string; HTML drawing and the length
            // setting match the unformatted lookup editor.
            var editor = new RepositoryItemTextEdit
            {
                AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True,
                AutoHeight = false,
                ContextImageOptions =
                {
                    Alignment = ContextImageAlignment.Near,
                },
                ContextImage = DomainsHelper.GetImageByType(domainType)
            };
            LengthValidation.SetDataTypeLength(editor);
            return editor;
        }

        private static RepositoryItemTextEdit CreateObjectEditor(string objectType, string objectSubtype, string objectSource, string objectStatus, bool showImage = true)
        {
            var editor = new RepositoryItemTextEdit
            {
                AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True,
                AutoHeight = false,
            };
            // Without showImage the editor keeps default context image options and shows no icon.
            if (showImage)
            {
                editor.ContextImageOptions.Alignment = ContextImageAlignment.Near;
                editor.ContextImageOptions.Image = IconsSupport.GetObjectIcon(objectType, objectSubtype, objectSource, objectStatus);
            }
            return editor;
        }

        private static RepositoryItemTextEdit CreateTermEditor(string termTypeTitle)
        {
            // The term icon comes from the glossary support class, looked up by the term type
            // title.
            RepositoryItemTextEdit editor = new RepositoryItemTextEdit
            {
                ContextImageOptions =
                {
                    Alignment = ContextImageAlignment.Near,
                    Image = UserControls.MetadataEditorUserControlFeatures.GlossaryClassSupport.GetTermIcon(termTypeTitle, true)
                }
            };
            return editor;
        }

        private static RepositoryItem CreateSchedulerTaskEditor(JobType taskType)
        {
            // Icon chosen by job type, one editor per JobType value.
            RepositoryItemTextEdit editor = new RepositoryItemTextEdit
            {
                ContextImageOptions =
                {
                    Alignment = ContextImageAlignment.Near,
                    Image = IconsSupport.GetTaskTypeIcon(taskType)
                }
            };
            return editor;
        }
    }
}
