// Stand-in for Enterprise Library's Validation Application Block: declares the allowed length of a string member.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    public sealed class StringLengthValidatorAttribute : Attribute
    {
        private int _lowerBound;
        private RangeBoundaryType _lowerBoundType;
        private int _upperBound;
        private RangeBoundaryType _upperBoundType;

        /// <summary>
        /// This stub only stores the bounds and never checks a length, unlike Enterprise Library,
        /// where the attribute creates a validator.
        /// </summary>
        public StringLengthValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
        {
            _lowerBound = lowerBound;
            _lowerBoundType = lowerBoundType;
            _upperBound = upperBound;
            _upperBoundType = upperBoundType;
        }

        public string MessageTemplate { get; set; }
    }
}
