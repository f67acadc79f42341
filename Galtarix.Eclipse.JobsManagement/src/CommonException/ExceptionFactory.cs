using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;

using Galtarix.Eclipse.JobsManagement.Properties;

namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Makes the application's exceptions from their error enums. The ErrorCode is the enum
    /// value; the message is the text of the resource named "EnumType_Member" (for example
    /// JobExceptionEnum_Existing), where each "{ParamName}" is replaced by that parameter's value.
    /// </summary>
    public static class ExceptionFactory
    {
        /// <summary>
        /// The enums whose member names a server fault code may carry.
        /// </summary>
        private static readonly Type[] FaultCodeEnums =
        {
            typeof(StorageException), typeof(BatchDefinitionErrors), typeof(JobExceptionEnum),
            typeof(BatchExceptionEnum), typeof(DocumentExceptionEnum), typeof(ImageExceptionEnum),
            typeof(IndexingExceptionEnum), typeof(ReleaseExceptionEnum), typeof(ValidationScriptExceptionEnum)
        };

        public static EclipseCommonException CreateException<TCode>(TCode code)
            where TCode : struct, Enum
        {
            return Create(code, null, null);
        }

        public static EclipseCommonException CreateException<TCode, TParam>(TCode code, Dictionary<TParam, object> parameters)
            where TCode : struct, Enum
            where TParam : struct, Enum
        {
            Dictionary<string, object> namedParameters = new Dictionary<string, object>();
            if (parameters != null)
            {
                foreach (KeyValuePair<TParam, object> parameter in parameters)
                    namedParameters[parameter.Key.ToString()] = parameter.Value;
            }
            return Create(code, namedParameters, null);
        }

        /// <summary>
        /// Maps a fault of the storage server to the application's exception when its code (or
        /// sub-code) names a member of one of the error enums, keeping the server's message.
        /// Returns null for a fault it cannot map.
        /// </summary>
        public static EclipseCommonException CreateException(FaultException fault)
        {
            if (fault == null || fault.Code == null)
                return null;

            List<string> codeNames = new List<string>();
            if (fault.Code.SubCode != null)
                codeNames.Add(fault.Code.SubCode.Name);
            codeNames.Add(fault.Code.Name);

            foreach (string codeName in codeNames)
            {
                if (string.IsNullOrEmpty(codeName))
                    continue;
                foreach (Type enumType in FaultCodeEnums)
                {
                    if (Enum.IsDefined(enumType, codeName))
                        return Create((Enum)Enum.Parse(enumType, codeName), null, fault.Message);
                }
            }
            return null;
        }

        private static EclipseCommonException Create(Enum code, IDictionary<string, object> parameters, string message)
        {
            int errorCode = Convert.ToInt32(code);
            if (string.IsNullOrEmpty(message))
                message = FormatMessage(GetText(code), parameters);

            if (code is ValidationScriptExceptionEnum)
                return new ValidationScriptException(errorCode, message);
            return new EclipseCommonException(errorCode, message);
        }

        private static string GetText(Enum code)
        {
            string text = Resources.ResourceManager.GetString(code.GetType().Name + "_" + code, Resources.Culture);
            return string.IsNullOrEmpty(text) ? code.ToString() : text;
        }

        private static string FormatMessage(string text, IDictionary<string, object> parameters)
        {
            if (parameters == null)
                return text;

            StringBuilder message = new StringBuilder(text);
            foreach (KeyValuePair<string, object> parameter in parameters)
                message.Replace("{" + parameter.Key + "}", FormatValue(parameter.Value));
            return message.ToString();
        }

        /// <summary>
        /// A list (such as file names) is shown one item per line.
        /// </summary>
        private static string FormatValue(object value)
        {
            if (value == null)
                return string.Empty;
            if (value is string || !(value is IEnumerable))
                return value.ToString();

            List<string> items = new List<string>();
            foreach (object item in (IEnumerable)value)
                items.Add(item == null ? string.Empty : item.ToString());
            return Environment.NewLine + string.Join(Environment.NewLine, items);
        }
    }
}
