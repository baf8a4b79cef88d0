/*
 * TypeConverter that adds no behaviour of its own: CanConvertTo only defers to the base class.
 */
using System;
using System.ComponentModel;
using gdml.Nodes;

namespace ALDATO.Design
{
    class TranslationConverter : TypeConverter
    {
        public TranslationConverter()
            : base()
        {
            
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return base.CanConvertTo(context, destinationType);
        }

        
    }
}
