/*
 * Marker attributes that let code-analysis tools check nullability, format strings and similar
 * contracts. None of them does anything at run time beyond storing its constructor arguments in
 * read-only properties. Each AttributeUsage limits which kinds of declaration the attribute may
 * decorate, so putting one on any other kind of member fails to compile.
 */
using System;

namespace EspritTNGCustomDataIO.Annotations
{
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
  public sealed class CanBeNullAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    public sealed class NotNullAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
  public sealed class StringFormatMethodAttribute : Attribute {
      /// <param name="formatParameterName">
      /// Specifies which parameter of an annotated method should be treated as Format-string
      /// </param>
      public StringFormatMethodAttribute([NotNull]string formatParameterName) {
          // The format parameter is identified by its name, for example "format" on the F
          // extension method, and is stored as given without any check.
          FormatParameterName = formatParameterName;
      }

      [NotNull] public string FormatParameterName { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
  public sealed class ValueProviderAttribute : Attribute {
      public ValueProviderAttribute([NotNull] string name) {
          Name = name;
      }

      [NotNull]
      public string Name { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class InvokerParameterNameAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.All)]
  public sealed class LocalizationRequiredAttribute : Attribute {
      /// <summary>
      /// The parameterless form marks the target as requiring localization, because it passes true
      /// to the other constructor.
      /// </summary>
      public LocalizationRequiredAttribute() : this(true) { }
      public LocalizationRequiredAttribute(bool required) {
          Required = required;
      }

      public bool Required { get; private set; }
  }

  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
  public sealed class CannotApplyEqualityOperatorAttribute : Attribute {
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  [BaseTypeRequired(typeof(System.Attribute))]
  public sealed class BaseTypeRequiredAttribute : Attribute {
      public BaseTypeRequiredAttribute([NotNull] Type baseType) {
          BaseType = baseType;
      }

      [NotNull]
      public Type BaseType { get; private set; }
  }
}
