using System;
// ReSharper disable UnusedMember.Global
#pragma warning disable 1591

namespace EspritTNGCustomDataIO.Annotations
{

    /// <summary>
    /// Indicates that a method that callees subscribers to changes of a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute() { }

        /// <summary>
        /// ParameterName names the parameter that carries the property name; OnPropertyChanged uses
        /// the parameterless form together with CallerMemberName.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; private set; }
    }

    /// <summary>
    /// Declared without an access modifier, so this type is internal and only usable inside this
    /// assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    sealed class AssertionMethodAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Parameter, Inherited = false, AllowMultiple = true)]
    sealed class AssertionConditionAttribute : Attribute
    {
        public AssertionConditionAttribute(AssertionConditionType conditionType) { ConditionType = conditionType; }

        public AssertionConditionType ConditionType { get; private set; }
    }

    /// <summary>
    /// Specifies the kind of an assertion condition.
    /// </summary>
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    /// <summary>
    /// Indicates how method, constructor invocation, or property access over collection type affects collection content.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 0x1,
        ModifyExistingContent = 0x2,
        /// <summary>
        /// UpdatedContent includes the ModifyExistingContent bit: 0x4 | 0x2 = 6.
        /// </summary>
        UpdatedContent = 0x4 | ModifyExistingContent
    }

    /// <summary>
    /// Specifies that type is implicitly instantiated or used. Affects implicitly accessible
    /// members of the type.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    sealed class UsedImplicitlyAttribute : Attribute
    {
        /// <summary>
        /// Defaults to kind Default (7) and target Itself (1).
        /// </summary>
        public UsedImplicitlyAttribute() : this(ImplicitUseTargetFlags.Default) { }

        public UsedImplicitlyAttribute(ImplicitUseTargetFlags targetFlags) { UseKindFlags = @ImplicitUseKindFlags.Default; TargetFlags = targetFlags; }

        public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags) : this(useKindFlags, ImplicitUseTargetFlags.Default) { }

        public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags) { UseKindFlags = useKindFlags; TargetFlags = targetFlags; }

        public ImplicitUseKindFlags UseKindFlags { get; private set; }

        /// <summary>
        /// Gets value indicating what is meant to be used
        /// </summary>
        public ImplicitUseTargetFlags TargetFlags { get; private set; }
    }

    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default combines all three use kinds: 1 | 2 | 4 = 7.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Use of implicitly accessible members.</summary>
        Access = 1,
        /// <summary>Only entity marked with attribute considered used.</summary>
        Assign = 2,
        /// <summary>Indicates implicit instantiation of a type with fixed constructor signature.</summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>Indicates implicit instantiation of a type.</summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default is an alias for Itself (1); WithMembers is 1 | 2 = 3.
        /// </summary>
        Default = Itself,
        Itself = 1,
        /// <summary>Members of entity marked with attribute are considered used.</summary>
        Members = 2,
        /// <summary> Entity marked with attribute and all its members considered used.</summary>
        WithMembers = Itself | Members
    }
}

#pragma warning restore 1591
