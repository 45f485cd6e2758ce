/*
 * Serializable group that pairs a list of platform items with a list of actions and records
 * whether each part is expanded. Both lists start empty.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

[Serializable()]
public class UPPlatformGroup
{
	public eGroupType GroupType;
	public eGroupIcon GroupIcon;
	public List<UPPlatformItem> Platforms = new List<UPPlatformItem> {};
	public List<UPActionBase> Actions = new List<UPActionBase> {};
	public bool Expanded;
	public bool ActionsExpanded;
}
