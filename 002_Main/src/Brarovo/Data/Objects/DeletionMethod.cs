/*
 * Pairs a required removal type with an optional comment. It is a plain data class, not a
 * CachedEntity, so it has no id. The RemovalType setter rejects null, but the constructors store
 * whatever they are given.
 */
using System;
using Brarovo.Framework.Data; 
using JetBrains.Annotations; 

namespace Brarovo.Data { 
    [DataClass("DeletionMethod")] 
    public class DeletionMethod { 
        private string comment; 

        [NotNull] 
        private RemovalType removalType; 

        /// <summary>
        /// Sets nothing, so removalType stays null until it is assigned.
        /// </summary>
        protected DeletionMethod()  
        { 
        } 
        
        public DeletionMethod(string comment, RemovalType removalType)  
        { 
            this.comment = comment; 
            this.removalType = removalType; 
        } 
        
        /// <summary>
        /// The comment stays null.
        /// </summary>
        public DeletionMethod(RemovalType removalType)  
        { 
            this.removalType = removalType; 
        } 

        public string Comment {
            get {
                return comment;
            }
            set {
                comment = value;
            }
        }

        [NotNull]
        public RemovalType RemovalType {
            get {
                return removalType;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                removalType = value;
            }
        }
    } 
} 
