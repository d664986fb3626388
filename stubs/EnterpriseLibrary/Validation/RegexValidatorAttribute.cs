// Stand-in for Enterprise Library's Validation Application Block: declares the pattern a string member must match.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    public sealed class RegexValidatorAttribute : Attribute
    {
        private string _pattern;

        public RegexValidatorAttribute(string pattern)
        {
            _pattern = pattern;
        }

        public string MessageTemplate { get; set; }
    }
}
