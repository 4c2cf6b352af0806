/*
 * Static helpers for loading, saving and tearing down projects. Restart clears T_FC8F80C9 and
 * drops the current asset. LoadData deserializes JSON and then calls T_FC8F80C9.FixupPointers.
 * LoadProjectDebug deserializes into a typed project without that call. SaveProject writes the
 * streamlined format.
 */
using BRAROTOR;

using UnityEngine;

public class T_11E143C6
{
    public delegate void ProjectLoadedCallback( T_1C4E8E29 project );

    //-------statics
    public static T_299FBC5D m_currentLoadedAsset;

    //-------funcs
    ///<summary>
    ///  Prepare everything for a new project to be loaded.
    /// </summary>
    public static void Restart()
    {
        T_FC8F80C9.Clear();

        m_currentLoadedAsset = null;
    }

    public static T_1C4E8E29 LoadProjectDebug( string json )
    {
        T_1C4E8E29 project = T_637DB83B.DeserializeJsonObject<T_1C4E8E29>( json );
        return project;
    }

    public static object LoadData( string json )
    {
        object developObject = T_637DB83B.DeserializeJsonObject( json );

        // Runs only after the whole object graph has been deserialized, so it sees every object
        // the JSON produced.
        T_FC8F80C9.FixupPointers();

        return developObject;
    }

    public static string SaveProject( object data )
    {
        return T_637DB83B.SerializeObject( data, T_30B8C6F6.eSerializeFormat.kStreamlined );
    }

    public static void DestroyObjects( T_1C4E8E29 project )
    {
        T_FC8F80C9.UnregisterProject( project );
    }
}
