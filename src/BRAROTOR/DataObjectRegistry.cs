/*
 * Keeps a static table that maps string ids to registered data objects, plus a shared list of
 * pending fixups that link references by id. Objects are added through RegisterObject and removed
 * one at a time, by owning project, by DestroyTreedObject or all at once. AddPendingFixup queues
 * links, and FixupPointers later resolves them against the table, filling dictionary entries,
 * array slots or property values. Entries it cannot resolve stay queued, and ShowFailedFixups can
 * report them. Both collections are static and shared by every caller, so a fixup resolves only
 * after its target has been registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace BRAROTOR
{
    public class DataObjectRegistry
    {
        /// <summary>
        /// Each key maps to exactly one object, normally keyed by its uniqueId.
        /// </summary>
        protected static Dictionary<string, T_78CE2E9C> s_registeredObjects = new Dictionary<string, T_78CE2E9C>();
        protected static bool s_initialized;
        /// <summary>
        /// The capacity of 1000 only reserves space. Fixups stay here until FixupPointers resolves
        /// or drops them, or Clear empties the list.
        /// </summary>
        public static List<PendingFixup> s_pendingFixups = new List<PendingFixup>(1000);

        /// <summary>
        /// A rank index of -1 means unused: rank1 alone selects a one-dimensional array slot, and
        /// both select a jagged-array slot. For dictionary fixups, the found target becomes the key
        /// and m_linkedObject the value.
        /// </summary>
        public class PendingFixup
        {
            public string m_objectId;
            public object m_objTofixup;
            public object m_linkedObject;
            public PropertyInfo m_pi;
            public int m_rank1Index;
            public int m_rank2Index;
        }

        /// <summary>
        /// A null uniqueId is only reported and never stored. A duplicate id is ignored, so the
        /// first object registered under an id is kept and OnObjectRegistered runs once per id.
        /// </summary>
        public static void RegisterObject(T_78CE2E9C dataObject)
        {
            var treedObject = dataObject as T_C03E2C0;
            if (dataObject.uniqueId == null) {
                if (treedObject != null) {
                    // Treed objects are reported by full path, other objects by node name.
                    T_EF48DC26.ErrorMsg(
                        "Error, object " + treedObject.FullPathName +
                        " has no uniqueid. This probably means that it's an editabledataobject on game side, but not on tool side");
                }
                else {
                    T_EF48DC26.ErrorMsg("Error, object " + dataObject.nodeName +
                                                   " has no uniqueid. This probably means that it's an editabledataobject on game side, but not on tool side");
                }
            }
            else if (!s_registeredObjects.ContainsKey(dataObject.uniqueId)) {
                s_registeredObjects.Add(dataObject.uniqueId, dataObject);
                OnObjectRegistered(dataObject);
            }
        }

        /// <summary>
        /// Unlike the overload above, Dictionary.Add throws ArgumentException on an existing id,
        /// and the key need not equal the object's uniqueId.
        /// </summary>
        public static void RegisterObject(string objectId, T_78CE2E9C dataObject)
        {
            s_registeredObjects.Add(objectId, dataObject);
            OnObjectRegistered(dataObject);
        }

        private static void OnObjectRegistered(T_78CE2E9C dataObject)
        {
        }

        public static void UnregisterObject(T_78CE2E9C dataObject)
        {
            // Returns quietly if the id is absent.
            s_registeredObjects.Remove(dataObject.uniqueId);
        }

        /// <summary>
        /// Matching keys are collected first and removed afterwards, because changing a Dictionary
        /// while enumerating it invalidates the enumerator. Each matched object also loses its
        /// owning project.
        /// </summary>
        public static void UnregisterProject(T_1C4E8E29 project)
        {
            var keysToRemove = new List<string>();
            foreach (var entry in s_registeredObjects) {
                if (entry.Value.m_owningProject == project) {
                    keysToRemove.Add(entry.Key);
                    entry.Value.m_owningProject = null;
                }
            }

            for (var i = 0; i < keysToRemove.Count; i++) {
                s_registeredObjects.Remove(keysToRemove[i]);
            }
        }

        public static void DestroyTreedObject(string objectId)
        {
            // An unknown id does nothing. Otherwise the object is detached from its parent,
            // unregistered and only then unloaded.
            if (s_registeredObjects.ContainsKey(objectId)) {
                var treedObject = s_registeredObjects[objectId] as T_C03E2C0;
                if (treedObject.parent != null) {
                    treedObject.parent.RemoveChild(treedObject);
                }

                s_registeredObjects.Remove(objectId);
                treedObject.UnloadEarly();
            }
        }

        public static T_78CE2E9C GetRegisteredObject(string objectId)
        {
            // TryGetValue leaves null when the id is not registered, so callers get null rather
            // than an exception.
            s_registeredObjects.TryGetValue(objectId, out var dataObject);
            return dataObject;
        }

        /// <summary>
        /// Returns a snapshot copy, so callers iterate a list independent of the dictionary.
        /// </summary>
        private static List<T_78CE2E9C> GetRegisteredObjectList()
        {
            var objects = new List<T_78CE2E9C>();
            foreach (var dataObject in s_registeredObjects.Values) {
                objects.Add(dataObject);
            }

            return objects;
        }

        public static void PrintRegisteredObjects()
        {
            var objects = GetRegisteredObjectList();
            T_EF48DC26.Msg("Objects still loaded: " + objects.Count);
            for (var i = 0; i < objects.Count; i++) {
                T_EF48DC26.Msg(" - " + objects[i].nodeName + " " + objects[i].GetType().Name);
                if (objects[i].m_owningProject == null) {
                    T_EF48DC26.Msg(" --- NO OWNING PROJECT");
                }
                else {
                    T_EF48DC26.Msg(" --- " + objects[i].m_owningProject.nodeName);
                }
            }
        }

        public static void AddPendingFixup(PendingFixup fixup)
        {
            s_pendingFixups.Add(fixup);
        }

        public static void Clear()
        {
            s_pendingFixups.Clear();
            s_registeredObjects.Clear();
        }

        public static bool FixupPointers()
        {
            // Walks backwards so RemoveAt(index) only shifts entries already visited. For example,
            // with three fixups, removing index 2 leaves indexes 0 and 1 in place for the next
            // steps.
            for (var index = s_pendingFixups.Count - 1; index >= 0; index--) {
                T_78CE2E9C target = null;
                s_registeredObjects.TryGetValue(s_pendingFixups[index].m_objectId, out target);
                var fixup = s_pendingFixups[index];
                var fixupType = fixup.m_objTofixup.GetType();
                // Takes the dictionary branch when the object's generic type definition implements
                // the non-generic IDictionary.
                if (fixupType.IsGenericType &&
                    typeof(IDictionary).IsAssignableFrom(fixupType.GetGenericTypeDefinition())) {
                    if (target != null && fixup.m_objTofixup != null && fixup.m_linkedObject != null) {
                        var dictionary = fixup.m_objTofixup as IDictionary;
                        // A duplicate key is logged, but the fixup is still removed below, so it
                        // is not retried.
                        if (dictionary.Contains(target)) {
                            T_EF48DC26.ErrorMsg(
                                "Error during dictionary pointer fixup - the dictionary already contained an entry with this key: " +
                                target.uniqueId + ".");
                        }
                        else {
                            dictionary.Add(target, fixup.m_linkedObject);
                        }

                        s_pendingFixups.RemoveAt(index);
                    }
                    else if (fixup.m_linkedObject is ICollection && ((ICollection) fixup.m_linkedObject).Count == 0) {
                        s_pendingFixups.RemoveAt(index);
                    }
                    else {
                        T_EF48DC26.ErrorMsg(
                            "Error during dictionary pointer fixup - the fixup entry was missing data or the object pointed to could not be found.");
                    }
                }
                else {
                    // An unresolved target leaves the fixup queued for a later call, which makes
                    // the result false.
                    if (target != null) {
                        var property = fixup.m_pi;
                        // For example, rank1 2 and rank2 0 sets jagged[2][0]; rank1 2 and rank2 -1
                        // sets array[2]; both -1 assigns the property itself.
                        if (fixup.m_rank1Index > -1 && fixup.m_rank2Index > -1) {
                            var jaggedArray = (object[][]) property.GetValue(fixup.m_objTofixup, null);
                            jaggedArray[fixup.m_rank1Index][fixup.m_rank2Index] = target;
                        }
                        else if (fixup.m_rank1Index > -1) {
                            var array = (object[]) property.GetValue(fixup.m_objTofixup, null);
                            array[fixup.m_rank1Index] = target;
                        }
                        else {
                            property.SetValue(fixup.m_objTofixup, target, null);
                        }

                        s_pendingFixups.RemoveAt(index);
                    }
                }
            }

            // True only when every queued fixup was resolved or dropped.
            return s_pendingFixups.Count == 0;
        }

        public static void ShowFailedFixups()
        {
            // Entries whose target object is neither treed nor a data object are skipped silently.
            foreach (var fixup in s_pendingFixups) {
                var dataObject = fixup.m_objTofixup as T_78CE2E9C;
                var treedObject = fixup.m_objTofixup as T_C03E2C0;
                if (treedObject != null) {
                    T_EF48DC26.WarningMsg("Failed to fixup " + treedObject.FullPathName + "." +
                                                     fixup.m_pi.Name + "  " + fixup.m_objectId);
                }
                else if (dataObject != null) {
                    T_EF48DC26.WarningMsg("Failed to fixup " + dataObject.nodeName + "." + fixup.m_pi.Name + "  " +
                                                     fixup.m_objectId);
                }
            }
        }

        public static void UnloadingSolution()
        {
            // Unlike Clear, pending fixups are kept.
            s_registeredObjects.Clear();
        }
    }
}
