using System;

namespace AKLoaderTechnoLayer.Ducking
{
	/// <summary>
	/// This interface defines the methods to:
	/// -  wrap (create a typer ducked with another one) from any number of types that all have the same interface
	/// -  create an interface that is a super-interface of the interface of all those ducked types, but that can override
	///    the types for which the cast is legal. This super-interface is still ducked to the interface of the ducked
	///    types.
	/// </summary>
	internal interface IDuckTypeGenerator
	{
		/// <summary>
		/// This methods generates "wrapper-ducking" interfaces for the ducktyped types
		/// </summary>
		/// <param name="interfaceType">the super-interface</param>
		/// <param name="duckedTypes">an array of interfaces that are directly implemented, for example XMLSerializable</param>
		/// <returns>The super-wrappers that can be used.</returns>
		Type[] CreateDuckTypes(Type interfaceType, Type[] duckedTypes);
	}
}
