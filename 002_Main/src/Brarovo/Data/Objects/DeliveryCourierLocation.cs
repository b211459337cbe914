/*
 * Stores one position report for a courier: decimal latitude and longitude, an integer accuracy
 * and the time of the report. It is a cached entity with its own id. Only Courier is guarded
 * against null by its setter. Its constructor stores all values directly.
 */
using System;
using Brarovo.Framework.Data; 
using JetBrains.Annotations; 

namespace Brarovo.Data { 
    [DataClass("DeliveryCourierLocation")] 
    public class DeliveryCourierLocation : CachedEntity { 
        [NotNull] 
        private User courier; 

        /// <summary>
        /// These are decimal here, while AbstractDeliveryOrder stores its coordinates as nullable
        /// doubles. Comparing the two needs a conversion.
        /// </summary>
        [HasDefaultValue] 
        private decimal latitude; 

        [HasDefaultValue] 
        private decimal longitude; 

        private int accuracy; 

        private DateTime date; 

        /// <summary>
        /// Sets nothing, so courier stays null until it is assigned.
        /// </summary>
        protected DeliveryCourierLocation()  
        { 
        } 
        
        /// <summary>
        /// Stores every argument as given, without the Courier setter's null check.
        /// </summary>
        public DeliveryCourierLocation(Guid id, User courier, decimal latitude, decimal longitude, int accuracy, DateTime date)  
            : base(id) { 
            this.courier = courier; 
            this.latitude = latitude; 
            this.longitude = longitude; 
            this.accuracy = accuracy; 
            this.date = date; 
        } 

        [NotNull]
        public User Courier {
            get {
                return courier;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                courier = value;
            }
        }

        public decimal Latitude {
            get {
                return latitude;
            }
            set {
                latitude = value;
            }
        }

        public decimal Longitude {
            get {
                return longitude;
            }
            set {
                longitude = value;
            }
        }

        public int Accuracy {
            get {
                return accuracy;
            }
            set {
                accuracy = value;
            }
        }

        public DateTime Date {
            get {
                return date;
            }
            set {
                date = value;
            }
        }
    } 
} 
