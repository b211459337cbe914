/*
 * One license period with a connection count and tag names; no code here sets the fields, so they
 * are filled by deserialization. IsValidForDate tests a moment against optional, day-granular
 * bounds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace Brarovo.Licensing.Core.Restrictions
{
    [DataContract(Namespace = "")]
    public sealed class ConnectionsAndExpirationsRestriction
    {
        [DataMember] private DateTime? from;
        [DataMember] private DateTime? to;
        [DataMember] private int connectionsCount;

        [DataMember] private readonly Dictionary<string, Dictionary<string, string>> tags;

        public DateTime? From
        {
            get { return from; }
        }

        public DateTime? To
        {
            get { return to; }
        }

        public int ConnectionsCount
        {
            get { return connectionsCount; }
        }

        public bool IsValidForDate(DateTime checkOnDateTime)
        {
            // Only the calendar day of from counts, so any moment from that day's midnight on
            // passes; a null bound leaves that side open.
            if (from.HasValue && from.Value.Date.CompareTo(checkOnDateTime) > 0)
            {
                return false;
            }

            // The to day is inclusive: with to on day D, moments before the midnight that starts
            // D+1 pass, and that midnight fails.
            if (to.HasValue && to.Value.Date.AddDays(1).CompareTo(checkOnDateTime) <= 0)
            {
                return false;
            }

            return true;
        }

        [CanBeNull]
        public ReadOnlyCollection<string> GetTagsCollection()
        {
            // Copies only the outer keys into a new list; returns null when no tags were
            // deserialized.
            return tags == null ? null : tags.Keys.ToList().AsReadOnly();
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
