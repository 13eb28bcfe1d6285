/*
 * Fixed English texts returned by static properties, used for the messages of ErrorItem. Callers
 * often append details: ParameterData adds the datatype or the parameter path in parentheses, and
 * ConnectorBoolValue uses the boolean text when no bool interface exists.
 */
namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// The texts the DTM controls show.
   /// </summary>
   public static class Localized
   {
      public static string Datatype { get { return "Datatype"; } }
      public static string does_not_fit { get { return "does not fit"; } }
      public static string Datatype_is_not_enum { get { return "The datatype is not an enum"; } }
      public static string Error_Should_be_handled_by_the_control_state { get { return "The value has a syntax error"; } }
      /// <summary>
      /// Returned by ConnectorBoolValue.SetValueBool when it wraps no bool interface.
      /// </summary>
      public static string IBoolValue_interface_is_not_supported { get { return "The parameter is not a boolean"; } }
      public static string IComplexDatatype_is_not_supported { get { return "The parameter has no complex datatype"; } }
      public static string Internal_resource_error { get { return "Internal resource error"; } }
      public static string MyDtmSubComboSelection_selection_failed { get { return "The selection failed"; } }
      public static string No_parameter_data_is_associated_with_the_control { get { return "No parameter data is associated with the control"; } }
      public static string Not_all_elements_of_the_struct_are_boolean { get { return "Not all elements of the struct are boolean"; } }
      public static string Only_boolean_arrays_are_supported { get { return "Only boolean arrays are supported"; } }
      /// <summary>
      /// ParameterData appends the failing path, for example " (P1[4])" or " (P1.speed)", or
      /// nothing for a handle mismatch.
      /// </summary>
      public static string The_parameterID_for_this_control_is_undefined { get { return "The parameter ID for this control is undefined"; } }
      public static string The_parameterID_is_not_set { get { return "The parameter ID is not set"; } }
      public static string The_parameter_value_does_not_fit_into_the_listbox { get { return "The parameter value does not fit into the list"; } }
      public static string The_parameter_value_does_not_fit_to_the_radioButtons { get { return "The parameter value does not fit to the radio buttons"; } }
      /// <summary>
      /// CheckUserInput appends the simple type name in parentheses, for example " (REAL)".
      /// </summary>
      public static string The_value_does_not_fit_to_the_datatype { get { return "The value does not fit to the datatype"; } }
   }
}
