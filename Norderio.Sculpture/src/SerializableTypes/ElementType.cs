namespace Norderio.Sculpture.SerializableTypes
{
    /// <summary>
    /// The model element kinds a mold property, template, validator or monitor applies to. Each
    /// member is named after its domain class, because SculptureModel.ExecutePropertyChanged finds
    /// it by the element's class name.
    /// </summary>
    public enum ElementType
    {
        /// <summary>
        /// The element that declares the mold property itself.
        /// </summary>
        Self,
        SculptureModel,
        Entity,
        Member,
        CustomMethod,
        DefaultMethod,
        Parameter,
        ExternalType,
        DataContract,
        DataMember,
        DataContractEnum,
        EnumNamedValue,
        DataCollection,
        FaultContract,
        FaultContractReference,
        Service,
        Operation,
        Association,
        EntityServiceDependency,
        EntityDataContractTranslator
    }
}
