/*
 * Obsolete container for fault details with two dictionaries, keyed lists of messages and keyed
 * single messages, which the AddInfo overloads fill using the key's ToString text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    [DataContract(Name = "JalneLioDetailedFaultInfo", Namespace = "Brarovo.Card.Presentation.JalneLio")]
    [System.Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
    public class JalneLioDetailedFaultInfo
    {
        /// <summary>
        /// Initializers give empty dictionaries on construction with new; DataContractSerializer
        /// builds instances without running them, so deserialized objects hold whatever the message
        /// supplied.
        /// </summary>
        private Dictionary<string, List<string>> multipleMessages = new Dictionary<string, List<string>>();
        private Dictionary<string, string> singleMessages = new Dictionary<string, string>();
        
        [DataMember(IsRequired = false)]
        public Dictionary<string, List<string>> MultipleMessages
        {
            get { return this.multipleMessages; }
            set { this.multipleMessages = value; }
        }

        [DataMember(IsRequired = false)]
        public Dictionary<string, string> SingleMessages
        {
            get { return this.singleMessages; }
            set { this.singleMessages = value; }
        }
        
        /// <summary>
        /// Overwrites any earlier single message stored under the same key.
        /// </summary>
        public void AddInfo(JalneLioMessageKey key, [NotNull]string message)
        {
            this.singleMessages[key.ToString()] = message;
        }

        /// <summary>
        /// Creates the list on first use of a key, then appends, so repeated calls accumulate:
        /// calls with [a] and then [b] leave [a, b].
        /// </summary>
        public void AddInfo(JalneLioMessageKey key, [NotNull]IEnumerable<string> messages)
        {
            if (!multipleMessages.ContainsKey(key.ToString()))
            {
                multipleMessages[key.ToString()] = new List<string>();
            }
            multipleMessages[key.ToString()].AddRange(messages);
        }
    }
}
