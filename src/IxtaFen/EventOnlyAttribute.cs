/*
 * Marker attribute, allowed only on properties, with no data of its own.
 */
using System;
namespace IxtaFen{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    sealed public class EventOnlyAttribute : System.Attribute{
        public EventOnlyAttribute(){}
    }
}
