using System.ComponentModel;
using UnityEngine;

namespace TypeReferences
{
	/// <summary>
	/// Grouping used to organize a flat list of types in the type filter drop down.
	/// </summary>
	[Description("Select how the list will be grouped in the drop down")]
	public enum ClassGrouping
	{
		/// <summary>
		/// None shows a flat list of types without grouping.
		/// </summary>
		None,
		[Tooltip("Matches the layout of the class inheritance, with types nested in their Namespaces")]
		ByNamespace,
		[Tooltip("Like ByNamespace, but with the namespace delimited by a '/' rather than nested")]
		ByNamespaceFlat,
		[Tooltip("Matches the layout of the class inheritance, with types nested in their the AddComponentMenu attribute")]
		ByAddComponentMenu,
	}
}
