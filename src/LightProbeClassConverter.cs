using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Simple class script used to store lightprobe data in a prefeb. 
/// 
/// To bake new lightprobes into prefeb
/// - set Get Probes to true and press play
/// - this copies the currently active lightprobes into the prefeb and logs a checksum
/// - probes should appear in editor next time prefeb is used in scene
/// 
/// To apply to scene while running
/// - set Apply Probes to true and press play
/// - will apply prebaked probes in prefeb to scene
/// 
/// Make sure Get Probes is unchecked once prefeb is updated
/// </summary>
[ExecuteInEditMode]
public class LightProbeClassConverter : MonoBehaviour {
    /// <summary>
    /// kBaked stops all get and apply work in Update until the mode is set back to kEditing.
    /// </summary>
    public enum ProbeMode {
        kEditing,
        kBaked
    }
    public ProbeMode m_probeMode = ProbeMode.kEditing;

    /// <summary>
    /// Simple checksum of all probes to make sure we are getting data copied around correctly. Updated when getprobes is used
    /// </summary>
    [Tooltip( "Simple checksum of all probes to make sure we are getting data copied around correctly. Updated when getprobes is used" )]
    public uint checkSum;

    /// <summary>
    /// Layout: probe-major, then color, then coefficient. That is 27 floats per probe, so probe p,
    /// color c, coefficient k sits at p * 27 + c * 9 + k.
    /// </summary>
    public float[] m_probeCoefficients;

    public bool m_getProbes = false;
    public bool m_applyProbes = false;

    /// <summary>
    /// All data is stored in a single list, multiple probes in groups of 27
    /// Probe coefficients are stored in groups of 9 order like this 0..r, 0..g, 0..b; 1..r, 1..g, 1..b; 2..r, 2..g, 2..b
    /// </summary>	
    const int kColorCount = 3; // 3 colors/

    const int kCoefficientCount = 9; // 9 points/cell

    void Awake() {
        // If there is any data in prefab, use it as default
        if ( m_probeCoefficients.Length > 0 ) {
            m_applyProbes = true;
            m_probeMode = ProbeMode.kEditing;
        }
    }

    // Update is called once per frame
    void Update() {
        // This runs in edit mode too, because of ExecuteInEditMode.
        if ( m_probeMode == ProbeMode.kBaked ) {
            return;
        }

        if ( m_getProbes ) {
            m_getProbes = false;
            GetProbes();
        }
        if ( m_applyProbes ) {
            m_applyProbes = false;
            ApplyProbes();
        }
    }

    void GetProbes() {
        // Copy probes out of scene into prefeb
        if ( LightmapSettings.lightProbes == null || LightmapSettings.lightProbes.bakedProbes == null ) {
            return;
        }
        int probeCount = LightmapSettings.lightProbes.bakedProbes.Length;
        Debug.Log( "Getting " + probeCount + " probes" );

        // Fill our list of floats
        m_probeCoefficients = new float[probeCount * kColorCount * kCoefficientCount];

        // Order-dependent hash that seeds 17 and multiplies by 23 per value. Integer overflow
        // simply wraps.
        int index = 0, hash = 17;

        for ( int probe = 0; probe < probeCount; probe++ ) {
            for ( int color = 0; color < kColorCount; color++ ) {
                for ( int coefficient = 0; coefficient < kCoefficientCount; coefficient++ ) {
                    float val = LightmapSettings.lightProbes.bakedProbes[probe][color, coefficient];
                    m_probeCoefficients[index++] = val;
                    hash = hash * 23 + val.GetHashCode();
                }
            }
        }

        // The signed hash is reinterpreted as uint for display.
        checkSum = (uint)hash;
        Debug.Log( "Get Probes successful. Checksum = " + checkSum );
    }

    void ApplyProbes() {
        if ( LightmapSettings.lightProbes == null || LightmapSettings.lightProbes.bakedProbes == null ) {
            return;
        }

        // How many probes do we have 27 floats/probe
        int probeCount = m_probeCoefficients.Length / ( kColorCount * kCoefficientCount );
        Debug.Log( "Applying " + probeCount + " probes" );

        // Count how many probes are in the scene baked probes list
        int numProbesInScene = LightmapSettings.lightProbes.bakedProbes.Length;
        Debug.Log( "Scene has " + numProbesInScene + " probes" );

        // Check that the current probe configuration consistent
        if ( numProbesInScene != probeCount ) {
            Debug.LogWarning( "Scene has different probe count from probe prefab. Probes not applied to scene" );
            return;
        }

        int index = 0;
        // Create a new SH and unload coefficients
        SphericalHarmonicsL2[] harmonics = new SphericalHarmonicsL2[probeCount];
        // SphericalHarmonicsL2 is a struct, so each array store copies it. Reusing one value is
        // fine because all 27 fields are overwritten per probe.
        SphericalHarmonicsL2 sh = new SphericalHarmonicsL2();

        for ( int probe = 0; probe < probeCount; probe++ ) {
            for ( int color = 0; color < kColorCount; color++ ) {
                for ( int coefficient = 0; coefficient < kCoefficientCount; coefficient++ ) {
                    sh[color, coefficient] = m_probeCoefficients[index++];
                }
            }
            harmonics[probe] = sh;
        }

        // slam our new spherical harmonics into the existing probes
        LightmapSettings.lightProbes.bakedProbes = harmonics;

        m_probeMode = ProbeMode.kBaked;

        Debug.Log( "Apply Probes Successful" );
    }

    void CheckProbes() {
        // sanity check of the scene probes against the stored coefficients
        if ( LightmapSettings.lightProbes == null || LightmapSettings.lightProbes.bakedProbes == null ) {
            return;
        }

        int probeCount = LightmapSettings.lightProbes.bakedProbes.Length;
        int storedCount = m_probeCoefficients.Length / ( kColorCount * kCoefficientCount );
        if ( probeCount != storedCount ) {
            Debug.LogWarning( "Probe error" );
            return;
        }
        int i = 0;
        for ( int probe = 0; probe < probeCount; probe++ ) {
            for ( int color = 0; color < kColorCount; color++ ) {
                for ( int coefficient = 0; coefficient < kCoefficientCount; coefficient++ ) {
                    if ( m_probeCoefficients[i++] != LightmapSettings.lightProbes.bakedProbes[probe][color, coefficient] ) {
                        Debug.LogWarning( "Probe error" );
                    }
                }
            }
        }
    }
}
