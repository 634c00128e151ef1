/*
 * Maps SqlLanguage values to display labels, parses dialect names stored as text, reads a
 * database's stored dialect, and fills DevExpress image combo boxes with every dialect except
 * Unknown. Parsing and display both turn Unknown and unmatched values into null, so null means no
 * dialect. The standalone editor variant also attaches a handler that turns the empty placeholder
 * entry back into null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Parsers.Domain;
using DevExpress.Utils.Extensions;
using Brivitro.Helpers.Extensions;

namespace Brivitro.App.Helpers.LinkedSources
{
    public static class SqlDialectHelper
    {
        public static string InheritedSqlDialectText(SqlLanguage? dialect)
        {
            string dialectText = ToDisplayString(dialect);
            // Returns null rather than a bare suffix when the dialect has no label, such as null
            // or a value without a case below.
            return string.IsNullOrEmpty(dialectText) ? null : $"{dialectText} (inherited)";
        }

        public static string ToDisplayString(SqlLanguage? dialect)
        {
            if (dialect.HasValue)
            {
                switch (dialect.Value)
                {
                    case SqlLanguage.TransactSql:
                        return "Transact-SQL (Microsoft SQL Server)";
                    case SqlLanguage.Plsql:
                        return "PL/SQL (Oracle)";
                    case SqlLanguage.Mysql:
                        return "MySQL";
                    case SqlLanguage.PostgreSql:
                        return "PostgreSQL";
                    case SqlLanguage.Snowflake:
                        return "SnowflakeSQL";
                    // Values without a case here, including Unknown, fall through to null, and
                    // such values would get a null caption in the combo boxes.
                    default:
                        break;
                }
            }
            return null;
        }

        public static SqlLanguage? TryParseSqlDialect(string dialect)
        {
            // Enum.TryParse also accepts numeric strings. Unknown is rejected explicitly, so it
            // maps to null just like unparsable or null text.
            if (Enum.TryParse(dialect, out SqlLanguage result) && result != SqlLanguage.Unknown)
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        public static SqlLanguage? GetSqlDialectByDatabaseId(int databaseId)
        {
            // FirstOrDefault yields null when no database has this id, and the check below handles
            // that together with an empty stored value.
            var sqlDialectString = StaticData.UnitOfWork.Database.Query()
                .Where(db => db.DatabaseId == databaseId)
                .Select(db => db.SqlDialect)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(sqlDialectString))
            {
                return null;
            }
            return TryParseSqlDialect(sqlDialectString);
        }

        public static void InitSqlDialectControl(ImageComboBoxEdit sqlDialectImageComboBoxEdit, bool allowEmptyValue = true)
        {
            sqlDialectImageComboBoxEdit.Properties.Items.Clear();

            List<ImageComboBoxItem> items = Enum.GetValues<SqlLanguage>()
                .Except(SqlLanguage.Unknown.Yield())
                .Select((lang, index) => new ImageComboBoxItem(ToDisplayString(lang), lang, index))
                .ToList();

            // Add an empty value if allowed.
            if (allowEmptyValue)
            {
                // The empty entry carries an empty string as its value, which the EditValueChanged
                // handler converts to null.
                items.Insert(0, new ImageComboBoxItem(string.Empty, string.Empty));
            }

            sqlDialectImageComboBoxEdit.Properties.Items.AddRange(items);

            sqlDialectImageComboBoxEdit.EditValueChanged += SqlDialectImageComboBoxEdit_EditValueChanged;
        }

        private static void SqlDialectImageComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (sender is ImageComboBoxEdit comboBox)
            {
                var value = comboBox.EditValue as string;

                // Only an empty string is cleared. A selected SqlLanguage value is not a string,
                // so the as cast gives null and the value is left unchanged.
                if (value != null && value.Length == 0)
                {
                    comboBox.EditValue = null;
                }
            }
        }

        public static void InitSqlDialectControl(RepositoryItemImageComboBox sqlDialectImageComboBoxEdit)
        {
            sqlDialectImageComboBoxEdit.Items.Clear();

            List<ImageComboBoxItem> items = Enum.GetValues<SqlLanguage>()
                .Except(SqlLanguage.Unknown.Yield())
                .Select((lang, index) => new ImageComboBoxItem(ToDisplayString(lang), lang, index))
                .ToList();
            // A default item goes first as the empty choice. This variant registers no handler, so
            // no empty-string conversion happens here.
            items.Insert(0, new ImageComboBoxItem());

            sqlDialectImageComboBoxEdit.Items.AddRange(items);
        }
    }
}
