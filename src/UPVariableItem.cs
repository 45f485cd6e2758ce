/*
 * Serializable named variable that keeps its per-platform values in VarItems, which starts empty.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

[Serializable()]
public class UPVariableItem
{
	public string VariableName;
	public List<UPVariableBase> VarItems = new List<UPVariableBase> {};
	/// <summary>
	/// Hidden in the Inspector but still serialized; defaults to true.
	/// </summary>
	[UnityEngine.HideInInspector]
	public bool Expanded = true;
}
