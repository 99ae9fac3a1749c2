/*
 * Maps each supported source specification string to a handler that builds the matching converter
 * and runs it, and reports one fixed target specification. CanConvertFrom and Convert both consult
 * the same dictionary filled in the constructor, so a caller can check a specification before
 * converting it. Convert throws a plain Exception for any unlisted specification. Each conversion
 * creates a fresh converter over the supplied settings access, so no converter state carries over
 * between calls.
 */
namespace Obtanix
{
    using System;
    using System.Collections.Generic;
    using Obtanix.SettingsConversion;

    public class ConversionClassLibrary : ISettingsConversionLibrary2
        {
            const string TargetSpecification = "VS_II 5418-7151NEW Version-122";

            public ConversionClassLibrary()
            {
                // Dictionary.Add throws on a repeated key, so each source specification can be
                // registered only once.
                _conversionClasses.Add("VS_II 5418-6716NEW Version-122", ExecuteVS_II54186716NEWVersion122Converter);
                _conversionClasses.Add("VS_II 5418-6716NEW Version-114", ExecuteVS_II54186716NEWVersion114Converter);
           }

            public string Specification 
            { 
                get 
                {
                    return TargetSpecification;
                }
            }


            public bool CanConvertFrom(string sidSpecification)
            {
                return _conversionClasses.ContainsKey(sidSpecification);
            }


            public void Convert(string sidSpecification, ISettingsAccess2 settingsAccess, IUserMessages userMessages)
            {
                if (_conversionClasses.ContainsKey(sidSpecification))
                {
                    _conversionClasses[sidSpecification](settingsAccess, userMessages);
                    return;
                }
                throw new Exception();
            }


            /// <summary>
            /// Wraps construction and the Convert call so the converter fits the shared Action
            /// signature stored in the dictionary.
            /// </summary>
            void ExecuteVS_II54186716NEWVersion122Converter(ISettingsAccess2 settingsAccess, IUserMessages userMessages)
            {
                new VS_II54186716NEWVersion122Converter(settingsAccess).Convert(userMessages);
            }


            void ExecuteVS_II54186716NEWVersion114Converter(ISettingsAccess2 settingsAccess, IUserMessages userMessages)
            {
                new VS_II54186716NEWVersion114Converter(settingsAccess).Convert(userMessages);
            }


            Dictionary<string, Action<ISettingsAccess2, IUserMessages>> _conversionClasses = new Dictionary<string, Action<ISettingsAccess2, IUserMessages>>();
        }
}
