/*
 * Type converters built on CustomTypeConverter that widen the source and destination types the
 * base reports as convertible. One adds string input and InstanceDescriptor output for paired
 * struct types, and the other adds its TSource and TTarget type arguments.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

public sealed class StructTypeConverter<TPair, TValue> : CustomTypeConverter
   where TPair : IPairedTuple<TPair, TValue>
   where TValue : struct
{
   public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

   /// <summary>
   /// InstanceDescriptor is the form that designer code serialization uses to recreate an instance.
   /// </summary>
   public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      => destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);

   public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
      => base.GetStandardValues(context);

   /// <summary>
   /// Ignores the value and returns the properties of TPair itself, filtered by the given
   /// attributes.
   /// </summary>
   public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
      => TypeDescriptor.GetProperties(typeof(TPair), attributes);
}

public sealed class TypeMatchConverter<TSource, TTarget> : CustomTypeConverter
   where TTarget : IOperationFactory<TSource, TTarget>
{
   public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      => sourceType == typeof(TSource) || base.CanConvertFrom(context, sourceType);

   public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      => destinationType == typeof(TTarget) || base.CanConvertTo(context, destinationType);
}
