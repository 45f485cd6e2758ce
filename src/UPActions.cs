/*
 * Concrete actions built on UPActionBase: acting on a GameObject or Component, loading a scene,
 * swapping a material, and changing a Transform. Each constructor fills in the shared metadata
 * fields. Each Execute reads public fields set beforehand and dispatches on their enum values.
 * Several actions report a missing target through UPUtils.LogWarning, and enum values with no
 * matching case do nothing.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

#region "Game object action"

[Serializable]
public class UPA_GameObject : UPActionBase
{
	public GameObject m_TargetGameObject;
	public eUPGameObjectType m_Type;
	public Component m_TargetComponent;
	public eUPGameObjectAction m_Action;
	public string m_SendMessageMethodName;
	/// <summary>
	/// Passed unchanged to SendMessage as its single argument; only the SendMessage and
	/// SendMessageUpwards cases use it.
	/// </summary>
	public System.Object m_SendMessageValue;
	public SendMessageOptions m_SendMessageOptions;
	
	//-------------------------------------------------
	
	public UPA_GameObject()
	{
		UP_ActionGUID = "4E2E2B82-604A-4D67-A7B9-63FA7149F409";
		UP_Author = "Belnotor";
		UP_Category = "GameObject";
		UP_Description = "Disable/Destroy GameObject or Component";
		UP_Name = "GameObject Action";
	}
	
	#region Override methods
	
	public override void Execute()
	{
		base.Execute();
		
		//If selected GameObject
		if(m_Type == eUPGameObjectType.GameObject)
		{
			if(m_TargetGameObject != null)
			{
				// The target is chosen by m_Type, so m_TargetComponent is ignored here even if it
				// is set.
				switch(m_Action)
				{
					case eUPGameObjectAction.DestroyObject:
						// Unity delays destruction until the end of the current frame, so the
						// object is still reachable for the rest of this frame.
						UnityEngine.Object.Destroy(m_TargetGameObject);
						break;
					case eUPGameObjectAction.DisableObject:
						m_TargetGameObject.SetActive(false);
						break;
					case eUPGameObjectAction.EnableObject:
						m_TargetGameObject.SetActive(true);
						break;
					case eUPGameObjectAction.SendMessage:
						// SendMessage calls the named method on every MonoBehaviour of this
						// object, and SendMessageUpwards also walks up its parents. The options
						// decide whether a missing receiver logs an error.
						m_TargetGameObject.SendMessage(m_SendMessageMethodName, m_SendMessageValue, m_SendMessageOptions);
						break;
					case eUPGameObjectAction.SendMessageUpwards:
						m_TargetGameObject.SendMessageUpwards(m_SendMessageMethodName, m_SendMessageValue, m_SendMessageOptions);
						break;
					}
			}
			else
			{
				UPUtils.LogWarning("UniPlatform (GameObject Action): GameObject field is null. Please select a GameObject first.");
			}
		}
		//if selected Component
		else if(m_Type == eUPGameObjectType.Component)
		{
			if(m_TargetComponent != null)
			{
				switch(m_Action)
				{
					case eUPGameObjectAction.DestroyObject:
					// Removes only this component and leaves its GameObject in place.
					UnityEngine.Object.Destroy(m_TargetComponent);
					break;
					case eUPGameObjectAction.DisableObject:
					// Renderer and Collider have their own enabled flag and do not derive from
					// Behaviour, so they are checked before the Behaviour cast.
					if(m_TargetComponent is Renderer) (m_TargetComponent as Renderer).enabled=false;
					else if(m_TargetComponent is Collider) (m_TargetComponent as Collider).enabled=false;
					else (m_TargetComponent as Behaviour).enabled=false;
					break;
					case eUPGameObjectAction.EnableObject:
					if(m_TargetComponent is Renderer) (m_TargetComponent as Renderer).enabled=true;
					else if(m_TargetComponent is Collider) (m_TargetComponent as Collider).enabled=true;
					else (m_TargetComponent as Behaviour).enabled=true;
					break;
					case eUPGameObjectAction.SendMessage:
					m_TargetComponent.SendMessage(m_SendMessageMethodName, m_SendMessageValue, m_SendMessageOptions);
					break;
					case eUPGameObjectAction.SendMessageUpwards:
					m_TargetComponent.SendMessageUpwards(m_SendMessageMethodName, m_SendMessageValue, m_SendMessageOptions);
					break;
				}
			}
			else
			{
				UPUtils.LogWarning("UniPlatform (GameObject Action): Component field is null. Please select a Component first.");
			}
		}
	}

	#endregion
}
#endregion

#region "LoadScene action"
[Serializable]
public class UPA_LoadScene : UPActionBase
{
	public string m_SceneName;
	public eUPSceneLoadOptions m_Method;

	//-------------------------------------------------
	
	public UPA_LoadScene()
	{
		UP_ActionGUID = "03EEAAA8-220D-4EC7-9B24-2DF2B0455E9E";
		UP_Author = "Belnotor";
		UP_Category = "Scene";
		UP_Description = "Load Scene";
		UP_Name = "Load Scene";
	}
	
	#region Override method
	
	public override void Execute()
	{		
		base.Execute();
		
		// A null or empty name skips loading and only logs a warning.
		if(!string.IsNullOrEmpty(m_SceneName))
		{
			switch(m_Method)
			{
				case eUPSceneLoadOptions.Normal:
				Application.LoadLevel(m_SceneName);
				break;
				case eUPSceneLoadOptions.Async:
				// The returned AsyncOperation is not kept, so nothing here can track the load's
				// progress or completion.
				Application.LoadLevelAsync(m_SceneName);
				break;
				case eUPSceneLoadOptions.Additive:
				// Additive loading keeps the current scene's objects and adds the new scene's
				// objects to them.
				Application.LoadLevelAdditive(m_SceneName);
				break;
				case eUPSceneLoadOptions.AdditiveAsync:
				Application.LoadLevelAdditiveAsync(m_SceneName);
				break;
			}
		}
		else
		{
			UPUtils.LogWarning("UniPlatform (Load Scene): SceneName field is empty. Please enter a SceneName");
		}
	}
	
	#endregion
}
#endregion

#region "Change Material action"
[Serializable]
public class UPA_Material : UPActionBase
{
	public GameObject m_TargetGameObject;
	public Material m_Material;
	
	//-------------------------------------------------
	
	public UPA_Material()
	{
		UP_ActionGUID = "04E8C706-FE4E-4466-9770-FEC303017869";
		UP_Author = "Belnotor";
		UP_Category = "Material";
		UP_Description = "Change material specific GameObject";
		UP_Name = "Change Material";
	}
	
	#region Override method
	
	public override void Execute()
	{
		base.Execute();
		
		//change
		if(m_TargetGameObject != null)
		{
			if(m_Material != null)
			{
				// Assigning sharedMaterial sets this renderer's material without creating a
				// per-object copy. The GameObject needs a Renderer component for this to work.
				m_TargetGameObject.renderer.sharedMaterial = m_Material;
			}
			else
			{
				UPUtils.LogWarning("UniPlatform (Material change): Material field is null. Please select a Material first.");
			}
		}
		else
		{
			UPUtils.LogWarning("UniPlatform (Material change): GameObject field is null. Please select a GameObject first.");
		}
	}
	
	#endregion
}
#endregion

#region "Transform action"
[Serializable]
public class UPA_Transform : UPActionBase
{
	public eUPTransformAType ActionType = eUPTransformAType.Position;
	public Transform m_TargetTransform;
	public eUPMathOps m_Operation;
	public Vector3 m_Value;
	/// <summary>
	/// When true, position and rotation use world space. Scale ignores this flag and always uses
	/// localScale.
	/// </summary>
	public bool isGlobal = true;
	
	//-------------------------------------------------
	
	public UPA_Transform()
	{
		UP_ActionGUID = "F2BA98DD-21AB-4C43-8BBB-B0782581AB17";
		UP_Author = "Belnotor";
		UP_Category = "Transform";
		UP_Description = "Transform position rotation and scale actions";
		UP_Name = "Transform Action";
	}
	
	#region Override
	public override void Execute()
	{
		base.Execute();
		
		//Position
		if(ActionType == eUPTransformAType.Position)
		{		
			switch(m_Operation)
			{
				case eUPMathOps.Set:
					if(isGlobal)
					{
						m_TargetTransform.position = m_Value;
					}
					else
					{
						m_TargetTransform.localPosition = m_Value;
					}
					break;
				case eUPMathOps.Add:
					if(isGlobal)
					{
						m_TargetTransform.position += m_Value;
					}
					else
					{
						m_TargetTransform.localPosition += m_Value;
					}
					break;
				case eUPMathOps.Multiply:
					if(isGlobal)
					{
						// Multiply scales each axis separately: a position of (2, 4, 6) with a
						// value of (1, 0.5, 2) becomes (2, 2, 12).
						m_TargetTransform.position = Vector3.Scale(m_TargetTransform.position, m_Value);
					}
					else
					{
						m_TargetTransform.localPosition = Vector3.Scale(m_TargetTransform.localPosition, m_Value);
					}
					break;
			}
		}
		//Rotation
		else if(ActionType == eUPTransformAType.Rotation)
		{
			switch(m_Operation)
			{
				case eUPMathOps.Set:
					if(isGlobal)
					{
						m_TargetTransform.eulerAngles = m_Value;
					}
					else
					{
						m_TargetTransform.localEulerAngles = m_Value;
					}
					break;
				case eUPMathOps.Add:
					if(isGlobal)
					{
						// Unity returns Euler angles normalized to 0–360, so Add and Multiply work
						// on those values. An angle set as -90 reads back as 270, and multiplying
						// it by 2 gives 540, which is 180 degrees.
						m_TargetTransform.eulerAngles += m_Value;
					}
					else
					{
						m_TargetTransform.localEulerAngles += m_Value;
					}
					break;
				case eUPMathOps.Multiply:
					if(isGlobal)
					{
						m_TargetTransform.eulerAngles = Vector3.Scale(m_TargetTransform.eulerAngles, m_Value);
					}
					else
					{
						m_TargetTransform.localEulerAngles = Vector3.Scale(m_TargetTransform.localEulerAngles, m_Value);
					}
					break;
			}
		}
		//Scale
		else if(ActionType == eUPTransformAType.Scale)
		{
			// Unity has no world-space scale setter, so every operation here works on localScale.
			switch(m_Operation)
			{
				case eUPMathOps.Set:
					m_TargetTransform.localScale = m_Value;
					break;
				case eUPMathOps.Add:
					m_TargetTransform.localScale += m_Value;
					break;
				case eUPMathOps.Multiply:
					m_TargetTransform.localScale = Vector3.Scale(m_TargetTransform.localScale, m_Value);
					break;
			}
		}
	}
	#endregion
}
#endregion
