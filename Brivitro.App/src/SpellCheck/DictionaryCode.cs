/*
 * Enumeration of language-region codes; values run from 0 upward in declaration order, so
 * reordering members changes their numbers.
 */
namespace Brivitro.App.SpellCheck;

public enum DictionaryCode
{
    de_AT = 0,
    de_CH,
    de_DE,
    en_AU,
    en_CA,
    en_GB,
    en_US,
    es_ES,
    fr_FR,
    nl_NL,
    pl_PL,
    pt_BR,
    pt_PT
}
