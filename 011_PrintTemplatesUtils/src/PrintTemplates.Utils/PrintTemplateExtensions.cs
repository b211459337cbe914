/*
 * Joins a list of date pairs into one comma-separated string. A pair prints as a single date when
 * its end is missing or equal to its start, and as a localized from-to period otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Data;
using Brarovo.Framework.Common;
namespace Brarovo.UI.PrintTemplates.Utils
{
    public static class PrintTemplateExtensions
    {
        [NotNull]
        public static string DatesToStr(this List<Pair<DateTime?, DateTime?>> list)
        {
            return 
                list
                .Select(kv =>
                {
                    // First.Value is read in both branches, so every pair needs a start date; a
                    // pair with no end prints only its start.
                    if (kv.First != kv.Second && kv.Second != null)
                        return string.Format(Brarovo.Common.Properties.Resources.PeriodFromTo, kv.First.Value.ToShortDateString(), kv.Second.Value.ToShortDateString());
                    return kv.First.Value.ToShortDateString();
                })
                .Join(", ");
        }
    }
}
