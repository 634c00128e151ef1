/*
 * Maps dictionary enum values to culture codes and to embedded OpenOffice-format .aff/.dic
 * resources, loads the dictionary for the logged-in user's setting into one shared storage, and
 * wires DevExpress spell checkers to it. The static constructor registers CustomMemoEdit with the
 * spell checker's managers and builds a DictionaryData for every enum value.
 * InitSpellCheckerOptions hooks menu and before-check handlers and subscribes the checker to
 * DictionaryChanged. UpdateDictionary refills the shared storage and raises that event, so each
 * subscribed checker switches culture. The login's spelling-off flag cancels or skips checks.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;
using Brivitro.App.Tools;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.App.UserControls;

namespace Brivitro.App.SpellCheck
{
    public static class DictionaryCodeEnum
    {
        public static string ToCultureCode(this DictionaryCode dictionaryCode)
        {
            // For example en_US becomes "en-US".
            return dictionaryCode.ToString().Replace("_", "-");
        }

        public static DictionaryCode ToDictionaryCode(string cultureCode)
        {
            // Builds a map from every enum value's culture code on each call; an unknown code such
            // as "xx-YY" falls back to en_US.
            return Enum.GetValues(typeof(DictionaryCode)).Cast<DictionaryCode>().ToDictionary(x => x.ToCultureCode(), x => x).GetValueOrDefault(cultureCode, DictionaryCode.en_US);
        }
    }

    public class DictionaryData
    {
        public string CultureCode { get; }
        public string AffFilePath { get; }
        public string DicFilePath { get; }

        public DictionaryData(DictionaryCode dictionaryCode)
        {
            // The enum name keeps its underscore here, so en_US gives "...Dictionaries.en_US.aff".
            // It must match the embedded resource name exactly or the stream lookup returns null.
            AffFilePath = $"Brivitro.App.UserControls.PanelControls.TableUserControlHelpers.Dictionaries.{dictionaryCode}.aff";
            DicFilePath = $"Brivitro.App.UserControls.PanelControls.TableUserControlHelpers.Dictionaries.{dictionaryCode}.dic";
            CultureCode = DictionaryCodeEnum.ToCultureCode(dictionaryCode);
        }

        /// <summary>
        /// CultureCode stays null with this constructor.
        /// </summary>
        public DictionaryData(string affFilePath, string dicFilePath)
        {
            AffFilePath = affFilePath;
            DicFilePath = dicFilePath;
        }
    }

    public static class SpellCheckerHelper
    {
        public static Dictionary<DictionaryCode, DictionaryData> Dictionaries { get; }

        public static SharedDictionaryStorage SharedDictionaryStorage { get; }

        public static string CurrentDictionaryCultureCode
        {
            get
            {
                // Read on every access, so it always reflects the current login settings.
                return LastConnectionInfo.LoginInfo.SpellCheckDictionary;
            }
        }

        public static CultureInfo CurrentDictionaryCulture
        {
            get
            {
                // A new CultureInfo is built each time. An unrecognised code makes the constructor
                // throw CultureNotFoundException.
                return new CultureInfo(CurrentDictionaryCultureCode);
            }
        }

        static SpellCheckerHelper()
        {
            Dictionaries = new Dictionary<DictionaryCode, DictionaryData>();
            SharedDictionaryStorage = new SharedDictionaryStorage();

            // Registering CustomMemoEdit with both managers lets the checker find a text
            // controller and text box for this custom control type.
            SpellCheckTextControllersManager.Default.RegisterClass(typeof(CustomMemoEdit), typeof(SimpleTextEditTextController));
            SpellCheckTextBoxBaseFinderManager.Default.RegisterClass(typeof(CustomMemoEdit), typeof(MemoEditTextBoxFinder));

            foreach (DictionaryCode dictionaryCode in Enum.GetValues(typeof(DictionaryCode)))
            {
                Dictionaries.Add(dictionaryCode, new DictionaryData(dictionaryCode));
            }
        }

        public static void InitSpellCheckerOptions(SpellChecker spellChecker, TextEdit? checkedControl = null)
        {
            spellChecker.PopupMenuShowing += SpellChecker_PopupMenuShowing;
            spellChecker.BeforeCheck += SpellChecker_BeforeCheck;

            if(checkedControl != null)
            {
                spellChecker.SetShowSpellCheckMenu(checkedControl, true);
                spellChecker.SetSpellCheckerOptions(checkedControl, new OptionsSpelling());
            }
            
            // Each call adds another handler that is removed only when the checker is disposed, so a
            // checker initialised twice gets the culture set twice per change.
            DictionaryChangedHandler handler = (e) => { SetCultureInSpellCheck(spellChecker, e); };
            DictionaryChanged += handler;
            // DictionaryChanged is static, so without this removal it would keep the disposed
            // checker referenced and keep calling it.
            spellChecker.Disposed += (s, a) => { DictionaryChanged -= handler; };
        }

        public static void SetCultureInSpellCheck(SpellChecker spellChecker, CultureInfo e)
        {
            try
            {
                // The culture is changed only once the checker has a dictionaries collection. Any
                // exception is swallowed so one failing checker does not stop the event reaching
                // the others.
                if (spellChecker.Dictionaries != null)
                    spellChecker.Culture = e;
            }
            catch { }
        }

        static void SpellChecker_BeforeCheck(object sender, BeforeCheckEventArgs e)
        {
            // A missing login info counts as spelling turned on.
            if (LastConnectionInfo.LoginInfo?.TurnOffCheckSpelling ?? false)
                e.Cancel = true;
        }

        public static void SetSpellCheckerOptions(SpellChecker? spellChecker)
        {
            // Without login info the checker keeps its current settings.
            if (spellChecker == null || LastConnectionInfo.LoginInfo == null)
                return;

            spellChecker.CheckAsYouTypeOptions.ShowSpellCheckForm = false;
            spellChecker.Culture = new CultureInfo(LastConnectionInfo.LoginInfo.SpellCheckDictionary);

            if (LastConnectionInfo.LoginInfo?.TurnOffCheckSpelling ?? false)
            {
                // With spelling off the checker never runs. Otherwise it checks on demand against
                // the shared dictionaries filled by UpdateDictionary.
                spellChecker.SpellCheckMode = SpellCheckMode.Never;
            }
            else
            {
                spellChecker.SpellCheckMode = SpellCheckMode.OnDemand;
                spellChecker.UseSharedDictionaries = true;
                spellChecker.OptionsSpelling.IgnoreUpperCaseWords = DevExpress.Utils.DefaultBoolean.True;
                spellChecker.OptionsSpelling.IgnoreMixedCaseWords = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        public static void CheckSpellChecker(SpellChecker? spellChecker, TextEdit textEdit)
        {
            if (spellChecker == null)
                return;

            // "!= true" also lets the check run when LoginInfo is null.
            if (LastConnectionInfo.LoginInfo?.TurnOffCheckSpelling != true)
            {
                spellChecker.Check(textEdit);
            }
        }

        static void SpellChecker_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e == null || e.Menu == null || e.Menu.Items == null)
                return;

            HideSpellCheckerOptions(e.Menu);
        }

        public static void HideSpellCheckerOptions(DXPopupMenu menu)
        {
            if (menu == null || menu.Items == null)
                return;

            // Items are matched by exact caption, with and without the '&' accelerator. Any other
            // caption stays. The matches are copied to a list first because removing from Items
            // while enumerating it would fail.
            List<DXMenuItem> items = menu.Items.Where(x => x.Caption == "Check Spelling"
                || x.Caption == "Spelling"
                || x.Caption == "&Add to Dictionary"
                || x.Caption == "Add to Dictionary"
                || x.Caption == "&Ignore"
                || x.Caption == "Ignore"
                || x.Caption == "&Ignore All"
                || x.Caption == "Ignore All").ToList();

            foreach (DXMenuItem item in items)
            {
                menu.Items.Remove(item);
            }
        }

        public static SpellCheckerOpenOfficeDictionary? GetSpellCheckerOpenOfficeDictionary(DictionaryCode dictionaryCode)
        {
            // Every enum value was added in the static constructor, so the lookup succeeds for any
            // defined code.
            DictionaryData dictionaryData = Dictionaries[dictionaryCode];

            Assembly assembly = Assembly.GetExecutingAssembly();

            Stream? affFileStream = assembly.GetManifestResourceStream(dictionaryData.AffFilePath);
            Stream? dicFileStream = assembly.GetManifestResourceStream(dictionaryData.DicFilePath);

            // If either resource is missing there is no dictionary to build, and null is returned.
            if (affFileStream == null || dicFileStream == null)
                return null;

            SpellCheckerOpenOfficeDictionary spellCheckerOpenOfficeDictionary = new SpellCheckerOpenOfficeDictionary();

            // LoadFromStream takes the .dic stream first and the .aff stream second.
            spellCheckerOpenOfficeDictionary.LoadFromStream(dicFileStream, affFileStream, null);
            spellCheckerOpenOfficeDictionary.Culture = new CultureInfo(dictionaryData.CultureCode);
            spellCheckerOpenOfficeDictionary.CaseSensitive = false;

            return spellCheckerOpenOfficeDictionary;
        }

        public static void UpdateDictionary()
        {
            // Clearing first leaves exactly one dictionary in the shared storage.
            SharedDictionaryStorage.Dictionaries.Clear();
            SharedDictionaryStorage.Dictionaries.Add(GetSpellCheckerOpenOfficeDictionary(DictionaryCodeEnum.ToDictionaryCode(CurrentDictionaryCultureCode)));
            // The event is raised after the storage is refilled, so handlers setting the culture
            // already see the new dictionary.
            DictionaryChanged?.Invoke(CurrentDictionaryCulture);
        }

        /// <summary>
        /// Raised by UpdateDictionary with the new culture; InitSpellCheckerOptions subscribes each
        /// checker to it.
        /// </summary>
        public static event DictionaryChangedHandler DictionaryChanged;
    }
}
