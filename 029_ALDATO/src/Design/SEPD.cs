/*
 * Concrete _SEPD whose component and property types are fixed by the generic arguments CT and PT
 * and whose category is given at construction; value access and sub-property links come from
 * _SEPD.
 */
using System;
using System.ComponentModel;

namespace ALDATO.Design
{
    public class SEPD<CT, PT> : _SEPD
    {
        private string category;
        
        public SEPD(string category, string propertyName, string displayName, params _SEPD[] subProps)
            : base(propertyName, displayName, subProps)
        {
            this.category = category;
        }
        
        public override string Category
        {
            get { return category; }
        }

        public override Type ComponentType
        {
            get { return typeof(CT); }
        }

        public override Type PropertyType
        {
            get { return typeof(PT); }
        }
    }


}
