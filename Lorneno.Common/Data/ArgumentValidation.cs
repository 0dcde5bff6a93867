using System;

namespace Lorneno.Common
{
    /// <summary>
    /// Argument checks that throw when an argument is null or empty.
    /// </summary>
    public sealed class ArgumentValidation
    {
        private ArgumentValidation()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a null variable, ArgumentException for an empty one.
        /// </summary>
        public static void CheckForEmptyString(string variable, string variableName)
        {
            CheckForNullReference(variable, variableName);
            if (variable.Length == 0)
            {
                throw new ArgumentException(variableName + " cannot be an empty string.", variableName);
            }
        }

        public static void CheckForNullReference(object variable, string variableName)
        {
            if (variable == null)
            {
                throw new ArgumentNullException(variableName);
            }
        }

        /// <summary>
        /// Throws ArgumentException with the given message when name is null or empty.
        /// </summary>
        public static void CheckForInvalidNullNameReference(string name, string message)
        {
            if (name == null || name.Length == 0)
            {
                throw new ArgumentException(message);
            }
        }
    }
}
