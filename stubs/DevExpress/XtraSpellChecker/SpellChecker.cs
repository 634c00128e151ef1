// Stand-in for the DevExpress WinForms control suite (XtraSpellChecker): a spell checker that keeps its dictionaries
// (OpenOffice .dic word lists) and settings. Checking reports no misspellings, since the stand-in has no Hunspell engine;
// each checked word is still offered to BeforeCheck.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType, Never }

    public class OptionsSpelling
    {
        public DefaultBoolean IgnoreUpperCaseWords { get; set; }
        public DefaultBoolean IgnoreMixedCaseWords { get; set; }
        public DefaultBoolean IgnoreWordsWithNumbers { get; set; }
        public DefaultBoolean IgnoreUri { get; set; }
        public DefaultBoolean IgnoreEmails { get; set; }
        public DefaultBoolean IgnoreRepeatedWords { get; set; }
    }

    public class CheckAsYouTypeOptions
    {
        public bool ShowSpellCheckForm { get; set; } = true;
        public bool CheckControlsInParentContainer { get; set; }
        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.Red;
    }

    public interface ISpellCheckerDictionary
    {
        CultureInfo Culture { get; set; }
        bool Contains(string word);
    }

    public class SpellCheckerDictionaryBase : ISpellCheckerDictionary
    {
        protected readonly HashSet<string> Words = new HashSet<string>(StringComparer.Ordinal);

        public CultureInfo Culture { get; set; } = CultureInfo.InvariantCulture;
        public bool CaseSensitive { get; set; } = true;
        public int WordCount { get { return Words.Count; } }

        public bool Contains(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return false;
            }
            return Words.Contains(word) || (!CaseSensitive && (Words.Contains(word.ToLower(Culture)) || Words.Contains(Culture.TextInfo.ToTitleCase(word.ToLower(Culture)))));
        }
    }

    /// <summary>An OpenOffice (Hunspell) dictionary; the stand-in reads the .dic word list and ignores the affix rules.</summary>
    public class SpellCheckerOpenOfficeDictionary : SpellCheckerDictionaryBase
    {
        /// <summary>
        /// Only the word list is read: grammarStream and alphabetStream are never used, so affixed
        /// forms that DevExpress would build from the affix file are not found in this stub.
        /// </summary>
        public void LoadFromStream(Stream dictionaryStream, Stream grammarStream, Stream alphabetStream)
        {
            Words.Clear();
            using (StreamReader reader = new StreamReader(dictionaryStream, Encoding.UTF8, true, 4096, true))
            {
                reader.ReadLine();
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    int slash = line.IndexOf('/');
                    string word = (slash >= 0 ? line.Substring(0, slash) : line).Trim();
                    if (word.Length > 0)
                    {
                        Words.Add(word);
                    }
                }
            }
        }
    }

    public class DictionaryCollection : List<ISpellCheckerDictionary> { }

    public class SharedDictionaryStorage : Component
    {
        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
    }

    public class BeforeCheckEventArgs : CancelEventArgs
    {
        public BeforeCheckEventArgs(Control editControl, string text) { EditControl = editControl; Text = text; }
        public Control EditControl { get; }
        public string Text { get; }
    }

    public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);

    public class PopupMenuShowingEventArgs : CancelEventArgs
    {
        public PopupMenuShowingEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu) { Menu = menu; }
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class SpellChecker : Component
    {
        private static readonly SharedDictionaryStorage shared = new SharedDictionaryStorage();
        private readonly Dictionary<Control, OptionsSpelling> controlOptions = new Dictionary<Control, OptionsSpelling>();
        private readonly HashSet<Control> menuControls = new HashSet<Control>();

        public event BeforeCheckEventHandler BeforeCheck;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public SpellChecker() { }
        public SpellChecker(IContainer container) : this() { container?.Add(this); }

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public SpellCheckMode SpellCheckMode { get; set; }
        public OptionsSpelling OptionsSpelling { get; } = new OptionsSpelling();
        public CheckAsYouTypeOptions CheckAsYouTypeOptions { get; } = new CheckAsYouTypeOptions();
        public bool UseSharedDictionaries { get; set; } = true;
        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
        public Control ParentContainer { get; set; }

        public void SetSpellCheckerOptions(Control control, OptionsSpelling options) { controlOptions[control] = options; }
        public OptionsSpelling GetSpellCheckerOptions(Control control) { return controlOptions.TryGetValue(control, out OptionsSpelling options) ? options : OptionsSpelling; }
        /// <summary>
        /// The set is only recorded. Nothing in this stub shows a suggestion menu or calls
        /// RaisePopupMenuShowing, unlike DevExpress, which shows that menu on a right click over a
        /// misspelled word.
        /// </summary>
        public void SetShowSpellCheckMenu(Control control, bool show) { if (show) { menuControls.Add(control); } else { menuControls.Remove(control); } }

        /// <summary>Offers the text to BeforeCheck; no word is reported as misspelled.</summary>
        public void Check(Control control)
        {
            // AsYouType mode starts no background checking in this stub, so Check runs only when
            // it is called. Culture, UseSharedDictionaries and Dictionaries are never read here.
            if (control == null || SpellCheckMode == SpellCheckMode.Never)
            {
                return;
            }
            BeforeCheck?.Invoke(this, new BeforeCheckEventArgs(control, control.Text));
        }

        public void CheckContainer(Control container) { foreach (Control control in container.Controls) { Check(control); } }

        protected virtual void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) { PopupMenuShowing?.Invoke(this, e); }

        internal static SharedDictionaryStorage Shared { get { return shared; } }
    }
}

namespace DevExpress.XtraSpellChecker.Native
{
    public interface ISpellCheckTextController
    {
        string Text { get; set; }
    }

    /// <summary>Finds the text box inside a memo editor (the stand-in's memo editor is its own text box).</summary>
    public class MemoEditTextBoxFinder
    {
        public TextBoxBase GetTextBox(Control control) { return control as TextBoxBase; }
    }

    /// <summary>Which text-box finder serves which editor type.</summary>
    public class SpellCheckTextBoxBaseFinderManager
    {
        private readonly Dictionary<Type, Type> finders = new Dictionary<Type, Type>();

        public static SpellCheckTextBoxBaseFinderManager Default { get; } = new SpellCheckTextBoxBaseFinderManager();

        public void RegisterClass(Type editorType, Type finderType) { finders[editorType] = finderType; }

        public Type GetFinderType(Type editorType)
        {
            for (Type type = editorType; type != null; type = type.BaseType)
            {
                if (finders.TryGetValue(type, out Type finder))
                {
                    return finder;
                }
            }
            return null;
        }
    }

    public class SimpleTextEditTextController : ISpellCheckTextController
    {
        private readonly Control control;
        public SimpleTextEditTextController(Control control) { this.control = control; }
        public string Text { get { return control.Text; } set { control.Text = value; } }
    }

    /// <summary>Which text controller serves which editor type.</summary>
    public class SpellCheckTextControllersManager
    {
        private readonly Dictionary<Type, Type> controllers = new Dictionary<Type, Type>();

        public static SpellCheckTextControllersManager Default { get; } = new SpellCheckTextControllersManager();

        public void RegisterClass(Type editorType, Type controllerType) { controllers[editorType] = controllerType; }

        public Type GetControllerType(Type editorType)
        {
            for (Type type = editorType; type != null; type = type.BaseType)
            {
                if (controllers.TryGetValue(type, out Type controller))
                {
                    return controller;
                }
            }
            return null;
        }
    }
}
