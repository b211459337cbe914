/*
 * Records that a manual condition, identified by an optional id, was applied to an order.
 * AbstractDeliveryOrder keeps these in a list. The class has no entity id of its own.
 */
using System;
using Brarovo.Framework.Data; 

namespace Brarovo.Data { 
    [DataClass("AppliedManualCondition")] 
    public class AppliedManualCondition { 
        private Guid? conditionId; 

        public AppliedManualCondition()  
        { 
        } 
        
        public AppliedManualCondition(Guid? conditionId)  
        { 
            this.conditionId = conditionId; 
        } 

        public Guid? ConditionId {
            get {
                return conditionId;
            }
            set {
                conditionId = value;
            }
        }
    } 
} 
