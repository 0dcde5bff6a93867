using System;
using System.Reflection;

namespace Lorneno.Client.Test.TestingUtility
{
    /// <summary>
    /// Test helper that reaches public and non-public members through reflection. Every failure is
    /// caught and reported as text, either returned or written to the console, so a test keeps
    /// running after a failed call.
    /// </summary>
    public class TestingUtilityHelper
    {
        #region Constructor
        public TestingUtilityHelper()
        { }
        #endregion

        #region Methods
        public static Object RunStaticMethod(Type type, string strMethodToRun, object[] objParams)
        {
            //Look for both public and non-public static methods
            BindingFlags eFlags = BindingFlags.Public |
                                  BindingFlags.NonPublic |
                                  BindingFlags.Static ;

            // A null instance is passed because static methods take no target.
            return RunMethod(type, strMethodToRun, null, objParams, eFlags);
        }


        public static Object RunInstanceMethod(Type type, string strMethodToRun, object objInstance, object[] objParams)
        {
            //Look for BOTH public and non-public methods, since they are also in use
            BindingFlags eFlags = BindingFlags.Public |
                                  BindingFlags.NonPublic |
                                  BindingFlags.Instance;

            return RunMethod(type, strMethodToRun, objInstance, objParams, eFlags);
        }


        private static Object RunMethod(Type type, string strMethodToRun, object objInstance, object[] objParams, BindingFlags eFlags)
        {
            try
            {
                MethodInfo methodInfo;
                var bAmbiguous = false;
                var iMethodNameCount = 0;

                //Examine whether the method name is ambiguous
                MethodInfo[] methodInfos = type.GetMethods(BindingFlags.Public |
                                                           BindingFlags.NonPublic |
                                                           BindingFlags.Static |
                                                           BindingFlags.Instance);

                //Count the occurrences of this method name
                foreach (MethodInfo info in methodInfos)
                    if (info.Name == strMethodToRun) // Duplicate method name, i.e. ambiguous
                        iMethodNameCount++;

                // A count of zero also takes the direct path. GetMethod then returns null, and
                // Invoke fails with a NullReferenceException, which is reported as its message.
                if (iMethodNameCount > 1)
                    bAmbiguous = true;

                //If the method name is unambiguous (and therefore the arguments do not need to be specified)
                //just retrieve the method directly.
                if (!bAmbiguous)
                    methodInfo = type.GetMethod(strMethodToRun, eFlags);
                else //In this case, get the array of method arguments, and specify which exact method to grab, given overloading
                {
                    Type[] aTypes;

                    if (objParams != null)
                    {
                        aTypes = new Type[objParams.Length];
                        for (var i = 0; i < objParams.Length; i++)
                            aTypes[i] = objParams[i].GetType();
                    }
                    else
                        aTypes = new Type[0];

                    // This lookup ignores eFlags and searches static and instance methods
                    // together. It may therefore find a method of a different kind than the one
                    // the caller asked for.
                    methodInfo = type.GetMethod(strMethodToRun,
                                                BindingFlags.Public |
                                                BindingFlags.NonPublic |
                                                BindingFlags.Static |
                                                BindingFlags.Instance |
                                                BindingFlags.ExactBinding,
                                                null, aTypes, null);


                    // Only the overload path checks for null. On the direct path, a missing method
                    // shows up as the failure from Invoke instead.
                    if (methodInfo == null)
                        throw new ArgumentException("There is no method '" + strMethodToRun +
                            "' for type '" + type + "'.");
                }


                // Invoke wraps any exception thrown inside the target method in a
                // TargetInvocationException. So the message returned below is the wrapper's
                // message, not the target's own. A string result is returned the same way whether
                // the method returned it or the call failed.
                object objRet = methodInfo.Invoke(objInstance, objParams);
                return objRet;

            }
            catch (Exception e)
            {
                //Now that the tests are more sophisticated, occasionally the reflection call will fail
                //because the given method does not exist for this context, or we do not have enough
                //information to continue the test from the point that we are given.  As a result, let's
                //just return an error message, instead of crashing the test with an exception.
                return e.Message;
            }
        }


        public static object GetField(Type type, string strField, object objInstance)
        {
            // DeclaredOnly means fields inherited from a base class are not found. Static is not
            // set, so static fields are not found either. Both cases end in the ArgumentException
            // below.
            BindingFlags eFlags = BindingFlags.Public |
                                  BindingFlags.NonPublic |
                                  BindingFlags.Instance |
                                  BindingFlags.DeclaredOnly |
                                  BindingFlags.GetField |
                                  BindingFlags.ExactBinding;

            try
            {
                FieldInfo fieldInfo = type.GetField(strField, eFlags);

                if (fieldInfo == null)
                    throw new ArgumentException("There is no field '" + strField +
                                                "' for type '" + type + "'.");

                // For an instance field, a null objInstance makes GetValue throw. The catch then
                // returns that message as if it were the field value.
                object objToRet = fieldInfo.GetValue(objInstance);

                return objToRet;
            }
            catch (Exception e)
            {
                //Now that the tests are more sophisticated, occasionally the reflection call will fail
                //because the given method does not exist for this context, or we do not have enough
                //information to continue the test from the point that we are given.  As a result, let's
                //just return an error message, instead of crashing the test with an exception.
                return e.Message;
            }
        }


        /// <summary>
        /// Sets the value of a field whose visibility is currently private.
        /// </summary>
        /// <param name="type">Type that contains the field that needs to be changed, usually typeof().</param>
        /// <param name="objInstance">Instance of an object</param>
        /// <param name="fieldToSet">Name of field to set</param>
        /// <param name="newValueToSet">New value to set this field to</param>
        public static void SetField(Type type, object objInstance, string fieldToSet, object newValueToSet)
        {
            BindingFlags eFlags = BindingFlags.Public |
                                  BindingFlags.NonPublic |
                                  BindingFlags.Static |
                                  BindingFlags.Instance;

            try
            {
                // A missing field leaves fieldInfo null, and the next line throws a
                // NullReferenceException that is only printed. SetValue also throws when
                // newValueToSet cannot be assigned to the field's type.
                FieldInfo fieldInfo = type.GetField(fieldToSet, eFlags);
                fieldInfo.SetValue(objInstance, newValueToSet);
            }
            catch (Exception e)
            {
                //Now that the tests are more sophisticated, occasionally the reflection call will fail
                //because the given method does not exist for this context, or we do not have enough
                //information to continue the test from the point that we are given.  As a result, let's
                //just return an error message, instead of crashing the test with an exception.
                Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// eFlags has no Static here, so a static method is only found when its name is overloaded,
        /// which sends the lookup down the exact-binding path.
        /// </summary>
        public static void RunVoidMethod(Type type, string strMethod, object objInstance, object[] objParams)
        {
            //NOTE - This does not have any return types, and should be used only for void functions

            BindingFlags eFlags = BindingFlags.Public |
                                  BindingFlags.NonPublic |
                                  BindingFlags.Instance;

            try
            {
                MethodInfo methodInfo;
                var bAmbiguous = false;
                var iMethodNameCount = 0;

                //Examine whether the method name is ambiguous
                MethodInfo[] methodInfos = type.GetMethods(BindingFlags.Public |
                                                           BindingFlags.NonPublic |
                                                           BindingFlags.Static |
                                                           BindingFlags.Instance);

                //Count the occurrences of this method name
                foreach (MethodInfo info in methodInfos)
                    if (info.Name == strMethod) // Duplicate method name, i.e. ambiguous
                        iMethodNameCount++;

                if (iMethodNameCount > 1)
                    bAmbiguous = true;

                //If the method name is unambiguous (and therefore the arguments do not need to be specified)
                //just retrieve the method directly.
                if (!bAmbiguous)
                    methodInfo = type.GetMethod(strMethod, eFlags);
                else //In this case, get the array of method arguments, and specify which exact method to grab, given overloading
                {
                    Type[] aTypes;

                    if (objParams != null)
                    {
                        aTypes = new Type[objParams.Length];
                        for (var i = 0; i < objParams.Length; i++)
                            aTypes[i] = objParams[i].GetType();
                    }
                    else
                        aTypes = new Type[0];

                    methodInfo = type.GetMethod(strMethod,
                                                BindingFlags.Public |
                                                BindingFlags.NonPublic |
                                                BindingFlags.Static |
                                                BindingFlags.Instance |
                                                BindingFlags.ExactBinding,
                                                null, aTypes, null);
                }

                if (methodInfo == null)
                    throw new ArgumentException("There is no method '" + strMethod +
                        "' for type '" + type + "'.");

                // Any return value is discarded. Failures are only written to the console, so the
                // caller cannot tell whether the call succeeded.
                methodInfo.Invoke(objInstance, objParams);
            }

            catch (Exception e)
            {
                //Now that the tests are more sophisticated, occasionally the reflection call will fail
                //because the given method does not exist for this context, or we do not have enough
                //information to continue the test from the point that we are given.  As a result, let's
                //just return an error message, instead of crashing the test with an exception.
                Console.WriteLine(e.Message);
            }
        }
        #endregion
    }
}
