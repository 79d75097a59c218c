using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace commComponents
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// Searches public and non-public instance methods. Returns null when none is found;
        /// Type.GetMethod throws AmbiguousMatchException when the name is overloaded.
        /// </summary>
        private static MethodInfo GetMethod(string method, Type type)
        {
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        }

        /// <summary>
        /// Searches public properties only and returns null when none is found.
        /// </summary>
        public static PropertyInfo GetProperty(string property, Type type)
        {
            return type.GetProperty(property);
        }

        /// <summary>
        /// Only objects whose direct base type is UIComponents.UIflashObj are tried; deeper
        /// subclasses are skipped. Invoke copies the out value back into the parameters array,
        /// which is why it is read from parameters[0].
        /// </summary>
        public static bool TryGetOwnGroup(ref object instance, out object outGroup)
        {
            if (instance.GetType().BaseType.FullName == "UIComponents.UIflashObj")
            {
                MethodInfo methodInfo = GetMethod("TryGetOwnGroup", instance.GetType());
                if (methodInfo != null)
                {
                    var parameters = new object[] {null};
                    var res = (bool) methodInfo.Invoke(instance, parameters);
                    outGroup = parameters[0];
                    return res;
                }
            }

            outGroup = null;
            return false;
        }

        /// <summary>
        /// Calls SubstituteKeyWithValues(string, out string) on the instance. clearValue stays
        /// empty when the method is missing or returns false.
        /// </summary>
        public static bool TryParse(ref object instance, string address, out string clearValue)
        {
            clearValue = string.Empty;
            MethodInfo methodInfo = GetMethod("SubstituteKeyWithValues", instance.GetType());
            if (methodInfo != null)
            {
                var parameters = new object[] {address, clearValue};
                var result = (bool) methodInfo.Invoke(instance, parameters);
                if (result)
                {
                    clearValue = parameters[1].ToString();
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Requires a public bool RuntimeView property on the instance; the unboxing cast throws
        /// otherwise.
        /// </summary>
        public static bool GetRuntimeView(ref object instance)
        {
            PropertyInfo propertyInfo = GetProperty("RuntimeView", instance.GetType());
            return (bool) propertyInfo.GetValue(instance);
        }


        /// <summary>
        /// Get all properties of a specific type (base type) from an object.
        /// </summary>
        /// <param name="obj">The object to which extend the search</param>
        /// <param name="baseType">The base type of the property</param>
        /// <returns>The properties of the specified type.</returns>
        /// <exception cref="ArgumentNullException">Argument object is null</exception>
        public static IEnumerable<PropertyInfo> GetPropertiesOfType(object obj, Type baseType)
        {
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            if (baseType == null) throw new ArgumentNullException(nameof(baseType));

            // Evaluated lazily. It includes properties whose type is baseType or derives from or
            // implements it.
            return obj.GetType()
                    .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => baseType.IsAssignableFrom(p.PropertyType));
        }

        public static Dictionary<string, PropertyInfo> GetProperties(object obj, Type baseType)
        {
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            if (baseType == null) throw new ArgumentNullException(nameof(baseType));

            return obj.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => baseType.IsAssignableFrom(p.PropertyType))
                .ToDictionary(p => p.Name, p => p);
        }


        /// <summary>
        /// Sets a property on an object by creating an instance of its type.
        /// Automatically finds and uses a suitable constructor with optional parameters.
        /// </summary>
        /// <param name="target">The object to set the property on</param>
        /// <param name="propertyName">Name of the property to set</param>
        /// <param name="constructorArg">Required constructor parameters (optional parameters can be omitted)</param>
        /// <exception cref="ArgumentNullException">Target is null or propertyName is empty</exception>
        /// <exception cref="InvalidOperationException">No suitable constructor found or instantiation fails</exception>
        public static void SetObjectProperty(object target, string propertyName, params object[] constructorArg)
        {
            // Always creates a new instance and replaces whatever the property held. Only public,
            // writable instance properties qualify.
            if (target == null) throw new ArgumentNullException(nameof(target));
            if (string.IsNullOrWhiteSpace(propertyName))
                throw new ArgumentException("Property name is required");

            var propInfo = target.GetType().GetProperty(propertyName,
                BindingFlags.Public | BindingFlags.Instance);

            if (propInfo == null || !propInfo.CanWrite)
                throw new InvalidOperationException(
                    $"Property '{propertyName}' not found or is read-only");

            var propertyType = propInfo.PropertyType;

            // Find constructor that matches argument pattern
            var constructor = GetConstructorWithDefaults(propertyType, constructorArg);
            if (constructor == null)
                throw new InvalidOperationException($"No constructor found for {propertyType.Name}");

            var (constructorInfo, finalArgs) = constructor.Value;

            // Create new instance
            var newInstance = constructorInfo.Invoke(finalArgs);

            // Set the property
            propInfo.SetValue(target, newInstance);
        }


        /// <summary>
        /// Gets the first constructor that matches the specified parameter types,
        /// allowing additional parameters only if they are optional (have default values).
        /// </summary>
        /// <param name="type">The type to search constructors in</param>
        /// <param name="requiredTypes">The mandatory parameter types that must be matched</param>
        /// <returns>The first matching constructor, or null if none found</returns>
        public static ConstructorInfo GetConstructorIgnoreOptional(Type type, Type[] requiredTypes)
        {
            // Parameter types must match exactly, with no base types or interfaces, unlike
            // GetConstructorWithDefaults. Only public constructors are searched, and
            // GetConstructors returns them in no fixed order, so "first" is not stable when
            // several fit.
            return type.GetConstructors()
                .FirstOrDefault(ctor =>
                {
                    var parameters = ctor.GetParameters();

                    // Minimum parameter count check
                    if (parameters.Length < requiredTypes.Length)
                        return false;

                    // Check required parameters match exactly
                    for (int i = 0; i < requiredTypes.Length; i++)
                    {
                        if (parameters[i].ParameterType != requiredTypes[i])
                            return false;
                    }

                    // Check all additional parameters are optional
                    for (int i = requiredTypes.Length; i < parameters.Length; i++)
                    {
                        if (!parameters[i].IsOptional)
                            return false;
                    }

                    return true;
                });
        }

        /// <summary>
        /// Gets the first matching constructor and prepares arguments array including default values for optional parameters.
        /// </summary>
        /// <param name="type">The type to search constructors in</param>
        /// <param name="requiredArgs">The actual argument values to match against parameter types</param>
        /// <returns>
        /// A tuple containing:
        /// - The matching ConstructorInfo
        /// - Full argument array with defaults for optional parameters
        /// or null if none found
        /// </returns>
        public static (ConstructorInfo Constructor, object[] Args)? GetConstructorWithDefaults(
            Type type, object[] requiredArgs)
        {
            // Extract actual types of provided arguments
            var requiredTypes = requiredArgs.Select(arg => arg?.GetType() ?? typeof(object)).ToArray();

            // The first public constructor that fits wins, in the same unfixed order. A null
            // argument is typed as object, so it fits only an object parameter. A boxed int
            // matches an int parameter but not a long one.
            foreach (var ctor in type.GetConstructors())
            {
                var parameters = ctor.GetParameters();

                // Skip if constructor has fewer parameters than provided values
                if (parameters.Length < requiredArgs.Length)
                    continue;

                // Check if provided values match constructor's required parameters
                bool typesMatch = true;
                for (int i = 0; i < requiredArgs.Length; i++)
                {
                    // Allow value types and assignable types
                    if (!parameters[i].ParameterType.IsAssignableFrom(requiredTypes[i]))
                    {
                        typesMatch = false;
                        break;
                    }
                }

                if (!typesMatch) continue;

                // Check remaining parameters are all optional
                if (parameters.Skip(requiredArgs.Length).Any(p => !p.IsOptional))
                    continue;

                // Build complete arguments array with defaults
                var finalArgs = new object[parameters.Length];
                // Given arguments fill the leading positions. Example: for a constructor (int a,
                // int b = 5) and arguments {7}, the result is {7, 5}.
                Array.Copy(requiredArgs, finalArgs, requiredArgs.Length);

                // Fill in defaults for optional parameters
                for (int i = requiredArgs.Length; i < parameters.Length; i++)
                {
                    finalArgs[i] = parameters[i].DefaultValue;
                }

                return (ctor, finalArgs);
            }

            return null;
        }
    }
}
