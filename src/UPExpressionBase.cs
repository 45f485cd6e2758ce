/*
 * Serializable condition record. A new one defaults to Platform, Equal, 0 and OR, with a false
 * result.
 */
using System;
using System.Xml.Serialization;

[Serializable()]
public class UPExpressionBase
{
	public eUPProperty ExpProperty;
	public eUPOperatorFirst ExpOperatorFirst;
	public int ExpValue;
	public eUPOperatorLast ExpOperatorLast;
	public bool ExpResult;
	
	public UPExpressionBase ()
	{
		ExpProperty = eUPProperty.Platform;
		ExpOperatorFirst = eUPOperatorFirst.Equal;
		ExpValue = 0;
		ExpResult = false;
		ExpOperatorLast = eUPOperatorLast.OR;
	}
}
