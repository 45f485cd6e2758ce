/*
 * Base class for serializable action assets. It holds the shared metadata and delay settings, and
 * subclasses override Execute to do their work.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable()]
public class UPActionBase : ScriptableObject 
{
	public eUPDelayType UPH_Delay;
	public int UPH_DelayCustom;
	public bool UPH_ShowInheritedProperties = true;
	public bool UPH_Expanded = true;
	
	public string UP_ActionGUID;
	public string UP_Author;
	public string UP_Name;
	public string UP_Category;
	public string UP_SubCategory;
	public string UP_Description;
	
	#region Getters/Setters
	protected string MainCategory
	{
		get
		{
			// Returns the same category for every subclass.
			return "Custom"; 
		}					
	}
	#endregion

	#region Virtual methods	
	public virtual void Execute ()
	{
	}
	#endregion
}
