/*
 * Serializable record of one platform and edition with its list of custom expressions, which
 * starts empty.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

[Serializable()]
public class UPPlatformItem
{
	public eUniPlatform PlatformID;
	public eUniEdition Edition;
	public List<UPExpressionBase> CustomExpression = new List<UPExpressionBase> {};
}
