using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Uni platform manager.
/// </summary>
public class UniPlatformManager : MonoBehaviour {
    /// <summary>
    /// The platform groups.
    /// </summary>
    public List<UPPlatformGroup> PlatformGroups = new List<UPPlatformGroup>();

    /// <summary>
    /// Awake this instance.
    /// Pri-check applied group with target platform.
    /// </summary>
    void Awake() {
        // Runs before Start, so a restricted object is destroyed before other components on it can
        // start.
        ApplyPlatformSettings();
        UPUtils.Log(UniPlatform.platform.ToString());
    }

    /// <summary>
    /// Applies the platform settings.
    /// </summary>
    /// <param name="Setup">Setup = true when we need to preview other platform settings.</param>
    /// <param name="Platform">Platform, Custom platform.</param>
    /// <param name="Edition">Edition, Currently unused.</param>
    public void ApplyPlatformSettings(bool Setup = false,eUniPlatform Platform = eUniPlatform.Unknown, eUniEdition Edition = eUniEdition.All){
        // Restrict groups run in setup mode as well, but actions run only at play time; a destroy
        // from an earlier group still lets the loop finish.
        foreach (UPPlatformGroup pgrp in PlatformGroups) {
            if(pgrp.GroupType == eGroupType.Restrict){
                UPRestrict(pgrp, Setup, Platform, Edition);
            }
            if(!Setup){
                if(pgrp.GroupType == eGroupType.Action)
                    UPAction(pgrp);
            }
        }
    }

    /// <summary>
    /// UPs the restrict.
    /// </summary>
    /// <param name="pgrp">Pgrp.</param>
    /// <param name="Setup">If set to <c>true</c> setup.</param>
    /// <param name="Platform">Platform.</param>
    /// <param name="Edition">Edition.</param>
    public void UPRestrict(UPPlatformGroup pgrp, bool Setup = false,eUniPlatform Platform = eUniPlatform.Unknown, eUniEdition Edition = eUniEdition.All) {
        bool matched = false;
        
        if(pgrp.GroupType == eGroupType.Restrict){
            // In setup mode the given platform replaces the runtime one, so a preview can be
            // checked in the editor.
            eUniPlatform currPlatform = UniPlatform.platform;
            if(Setup){
                currPlatform = Platform;   
            }

            foreach (UPPlatformItem plat in pgrp.Platforms) {
                if(plat .PlatformID == eUniPlatform.Custom){
                    // The result is overwritten rather than combined, but the loop breaks on the
                    // first true, so any matching item keeps the object.
                    matched = UPCustomExpression(plat, Setup, Platform);
                }else{
                    // Edition All on the caller's side matches an item of any edition.
                    if((plat .PlatformID == currPlatform) && (( plat.Edition == Edition) || ( Edition == eUniEdition.All)))
                        matched = true;
                }

                if(matched){
                    break;
                }
            }

            if(!matched){
                // Destroys the whole GameObject the manager is on, not just this component; an
                // empty Platforms list always leads here.
                RemoveGOFromScene();
            }
        }
    }

    /// <summary>
    /// if Custom platform type are selected.
    /// </summary>
    /// <returns>
    /// True if one of the expressions are true, false otherwise.
    /// </returns>
    /// <param name="plat">Plat.</param>
    /// <param name="Setup">If set to <c>true</c> setup.</param>
    /// <param name="Platform">Platform.</param>
    public bool UPCustomExpression(UPPlatformItem plat, bool Setup = false, eUniPlatform Platform = eUniPlatform.Unknown){
        if(plat .CustomExpression.Count > 0){
            // All expressions are evaluated first so each one's stored result is fresh before they
            // are combined.
            for(int i=0; i<plat .CustomExpression.Count; i++) {
                UPExpressionBase exp = plat.CustomExpression[i];
                UPUtils.EvaluateExpression(ref exp,Setup,Platform);
            }
            bool finalResult = false;
            // The operator stored on each expression joins it to the next one, left to right with
            // no precedence: A AND B OR C is worked as (A AND B) OR C.
            eUPOperatorLast lastOpt = eUPOperatorLast.OR;
            if(plat .CustomExpression.Count > 1){
                for(int i=0; i<plat .CustomExpression.Count; i++) {
                    UPExpressionBase exp = plat.CustomExpression[i];
                    UPUtils.LogDebug("Expression "+i.ToString()+" value is "+exp.ExpResult.ToString()+" content: "+exp.ExpValue.ToString());
                    if(i == 0){
                        finalResult = exp.ExpResult;
                        lastOpt = exp .ExpOperatorLast;
                    }else{
                        if(lastOpt == eUPOperatorLast.AND){
                            finalResult = ExpOpAND(finalResult, exp.ExpResult);
                        }else{
                            finalResult = ExpOpOR(finalResult, exp.ExpResult);
                        }
                        lastOpt = exp .ExpOperatorLast;
                    }
                }
            }else{
                finalResult = plat.CustomExpression[0].ExpResult;
            }            
            return finalResult;
        }
        // A Custom item with no expressions never keeps the object.
        return false;
    }

    /// <summary>
    /// Expression or or.
    /// </summary>
    /// <returns>
    /// The or.
    /// </returns>
    /// <param name="b1">Param 1.</param>
    /// <param name="b2">Param 2.</param>
    public bool ExpOpOR(bool b1, bool b2){
        return ( b1 || b2 );
    }
    /// <summary>
    /// Expression and and.
    /// </summary>
    /// <returns>
    /// The and.
    /// </returns>
    /// <param name="b1">Param 1.</param>
    /// <param name="b2">Param 2.</param>
    public bool ExpOpAND(bool b1, bool b2){
        return ( b1 && b2 );
    }

    /// <summary>
    /// UPs the action.
    /// </summary>
    /// <param name="pgrp">Pgrp.</param>
    public void UPAction(UPPlatformGroup pgrp){
        eUniPlatform currPlat = UniPlatform.platform;
        bool matched = false;
        foreach (UPPlatformItem plat in pgrp.Platforms) {
            // Unlike restrict, Custom items, editions and setup previews are not considered here.
            if(plat .PlatformID == currPlat){
                matched = true;
                break;
            }
        }
        
        if(!matched){
            return;
        }
        
        foreach (UPActionBase act in pgrp.Actions) {
            // A custom delay of 0 or less runs the action immediately, in the same frame.
            if(act.UPH_Delay == eUPDelayType.Custom && act.UPH_DelayCustom > 0){
                StartCoroutine(Wait(act.UPH_DelayCustom,act));
            }else{
                act.Execute();
            }
        }
        
    }
    private IEnumerator Wait(float t, UPActionBase act){
        // UPH_DelayCustom is treated as milliseconds: 1500 waits 1.5 seconds, scaled by
        // Time.timeScale; destroying the object stops the pending coroutine.
        yield return new WaitForSeconds(t/1000);
        act.Execute();
    }
    /// <summary>
    /// Removes the GO from scene.
    /// </summary>
    public void RemoveGOFromScene() {
        Destroy(this.gameObject);
    }
}
