/*
 * Serializable record of one string value for a platform and edition pair.
 */
using System;
using System.Xml.Serialization;

[Serializable()]
public class UPVariableBase
{
	public eUniPlatform Platform;
	public eUniEdition Edition;
	public string Value;
}
