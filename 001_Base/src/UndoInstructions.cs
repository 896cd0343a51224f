using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Base
{
    /// <summary>
    /// A recorded call of an EventFunctions method that reverses an edit. MethodInfo names the
    /// method when its name is overloaded, otherwise MethodName does.
    /// </summary>
    public class UndoInstructions
    {
        public UndoInstructions() { }

        public UndoInstructions(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; set; }

        public MethodInfo MethodInfo { get; set; }

        public List<object> MethodParameters { get; } = new List<object>();

        /// <summary>
        /// Runs the recorded call on the freshly fetched event, changing it in place. The event is
        /// put before the recorded parameters, unless they already start with an event of their own
        /// (re-create / delete of a copy); parameters not recorded get their default values.
        /// </summary>
        public void UndoEventChange(Event calendarEvent)
        {
            var method = MethodInfo ?? typeof(EventFunctions).GetMethod(MethodName, BindingFlags.Public | BindingFlags.Static);
            var arguments = MethodParameters.FirstOrDefault() is Event
                ? new List<object>(MethodParameters)
                : new List<object> { calendarEvent }.Concat(MethodParameters).ToList();

            foreach (var parameter in method.GetParameters().Skip(arguments.Count))
            {
                arguments.Add(parameter.HasDefaultValue ? parameter.DefaultValue
                    : parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null);
            }

            try
            {
                method.Invoke(null, arguments.ToArray());
            }
            catch (TargetInvocationException ex)
            {
                // Callers log the method's own exception, not the reflection wrapper
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}
