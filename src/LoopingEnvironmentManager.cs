/*
 * Static registry of the looping-environment activators and controllers found under an environment
 * root, tracking one current controller. The two Update methods refill the lists from the root's
 * Instance, inactive children included, and pick the current controller. When both are called and
 * they disagree, the activator scan's choice replaces the controller scan's. ActivateEnvironment
 * switches to a named activator. SetNTimeOnCurrent, PauseActiveEnvironment and
 * ResumeActiveEnvironment forward to the current controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GALROLIA3;
using ALRALIA;

public class LoopingEnvironmentManager
{
    private static List<LoopingEnvironmentActivator> s_activators = new List<LoopingEnvironmentActivator>();
    private static List<LoopingEnvironmentController> s_controllers = new List<LoopingEnvironmentController>();
    private static LoopingEnvironmentController s_currentController = null;

    public static void UpdateCurrentControllers(T_23E75CD1 environmentRoot)
    {
        s_controllers.Clear();
        if (environmentRoot.Instance != null)
        {
            // Passing true includes inactive children, so that environments switched off can still
            // be found and activated later.
            environmentRoot.Instance.GetComponentsInChildren<LoopingEnvironmentController>(true, s_controllers);
        }

        s_currentController = null;
        // When several controllers are active, the last one in traversal order becomes current.
        for (int i = 0; i < s_controllers.Count; i++)
        {
            if (s_controllers[i].gameObject.activeInHierarchy)
            {
                s_currentController = s_controllers[i];
            }
        }
    }

    public static void UpdateCurrentActivators(T_23E75CD1 environmentRoot)
    {
        s_activators.Clear();
        if (environmentRoot.Instance != null)
        {
            environmentRoot.Instance.GetComponentsInChildren<LoopingEnvironmentActivator>(true, s_activators);
        }

        LoopingEnvironmentController controllerFromActivator = null;
        List<string> environmentNames = new List<string>();
        for (int i = 0; i < s_activators.Count; i++)
        {
            // The last active activator that has a primary control wins, and each earlier one
            // found triggers the warning.
            if (s_activators[i].gameObject.activeInHierarchy && s_activators[i].m_primaryControl != null)
            {
                if (controllerFromActivator != null)
                {
                    T_EF48DC26.WarningMsg("Looping Environment Manager: Multiple Looping Environment Activators were found to be currently active in the Unity Scene.");
                }

                controllerFromActivator = s_activators[i].m_primaryControl;
            }

            // Duplicate names are reported even among inactive activators; ActivateEnvironment
            // acts on the first match.
            if (environmentNames.Contains(s_activators[i].m_environmentName))
            {
                T_EF48DC26.ErrorMsg(string.Format("Multiple Activators in the current scene share the same Environment Name: {0}", s_activators[i].m_environmentName));
            }
            else
            {
                environmentNames.Add(s_activators[i].m_environmentName);
            }
        }

        // The activator's choice always wins here. For example, one active controller but no
        // active activator with a primary control sets the current controller to null.
        if (controllerFromActivator != s_currentController)
        {
            T_EF48DC26.WarningMsg("Looping Environment Manager: Dissonance detected between found active Controller and found active Activator. Please check the bundled Unity Scene.");
            s_currentController = controllerFromActivator;
        }
    }

    public static bool ActivateEnvironment(string environmentName)
    {
        for (int i = 0; i < s_activators.Count; i++)
        {
            if (s_activators[i].m_environmentName.Equals(environmentName))
            {
                // Every activator is switched off first, so that only the matching one ends up
                // active.
                for (int j = 0; j < s_activators.Count; j++)
                {
                    s_activators[j].gameObject.SetActive(false);   
                }

                s_activators[i].gameObject.SetActive(true);
                // Without a primary control, the current controller keeps its previous value.
                if (s_activators[i].m_primaryControl != null)
                {
                    s_currentController = s_activators[i].m_primaryControl;
                }
                else
                {
                    T_EF48DC26.WarningMsg(string.Format("Looping Environment Manager: There is no primary control set on the activated Activator: {0}", environmentName));
                }

                return true;
            }
        }

        // For an unknown name no activator changes state, and the valid names are logged.
        T_EF48DC26.ErrorMsg(string.Format("Looping Environment Manager: Attempted to activate Looping Environment Activator that does not exist: {0}", environmentName));
        T_EF48DC26.Msg("Valid Environment Activator Names");
        for (int i = 0; i < s_activators.Count; i++)
        {
            T_EF48DC26.Msg(s_activators[i].m_environmentName);
        }

        return false;
    }

    public static bool SetNTimeOnCurrent(float normalizedTime)
    {
        // A disabled controller is refused; an accepted value takes effect on the controller's
        // next LateUpdate.
        if (s_currentController == null || !s_currentController.enabled)
        {
            T_EF48DC26.ErrorMsg("Looping Environment Manager: Attempted to set normalized time on Looping Environment that Doesn't Exist or is Disabled");
            return false;
        }

        s_currentController.SetDrivenValue(normalizedTime);
        return true;
    }

    public static void PauseActiveEnvironment()
    {
        if (s_currentController != null)
        {
            // Speed 0 freezes the animation and resume sets the speed to exactly 1, so any other
            // earlier speed is not restored.
            s_currentController.SetSpeed(0f);
        }
    }

    public static void ResumeActiveEnvironment()
    {
        if (s_currentController != null)
        {
            s_currentController.SetSpeed(1f);
        }
    }

    public static void Clear()
    {
        s_activators.Clear();
        s_controllers.Clear();
        s_currentController = null;
    }
}
