/*
 * Holds lip-sync timing data and the lookup that ties phoneme labels to numeric viseme indices.
 * Viseme entries (value, strength, start, length) can be grouped under timed words, and both
 * answer whether a time falls inside their half-open span. A static table, built lazily on first
 * use, converts phoneme strings to viseme indices and back again. Frame tracks keep keyframes
 * sorted by time, each keyframe carrying viseme-index/weight pairs. They locate frames by assuming
 * even spacing, taken from the first two keyframes.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GALROLIA3;

namespace ALDELIX
{
    public class T_97C32F6C
    {
        /// <summary>
        /// Leaves strength at 0 and phoneme null, unlike the other constructors, which always set a
        /// strength.
        /// </summary>
        public T_97C32F6C() { }

        /// <summary>
        /// Full strength of 1 is assumed when no strength is given.
        /// </summary>
        public T_97C32F6C( byte visemeValue, float start, float length )
        {
            val = visemeValue;
            startTime = start;
            duration = length;
            strength = 1.0f;
        }

        public T_97C32F6C( byte visemeValue, float start, float length, float visemeStrength )
        {
            val = visemeValue;
            startTime = start;
            duration = length;
            strength = visemeStrength;
        }

        public byte val { get; set; }

        public float strength { get; set; }

        public byte nextViseme { get; set; }

        public float startTime { get; set; }

        public float duration { get; set; }

        public string phoneme { get; set; }
        public PhonemeType phonemeType { get; set; }
        public SpeechSoundType speechSound { get; set; }

        /// <summary>
        /// The span is half-open: with startTime 1.0 and duration 0.5, time 1.0 is active and 1.5
        /// is not, so back-to-back entries never both match at their shared boundary.
        /// </summary>
        public bool ActiveAtTime( float time )
        {
            return time >= startTime && time < ( startTime + duration );
        }

    }

    public class T_9A14D243
    {
        public T_9A14D243() { }

        public string word { get; set; }

        public float startTime { get; set; }

        public float duration { get; set; }

        /// <summary>
        /// Null until assigned, since the parameterless constructor creates no list.
        /// </summary>
        public List<T_97C32F6C> visemes { get; set; }

        /// <summary>
        /// Same half-open test as the viseme entry: start included, end excluded.
        /// </summary>
        public bool ActiveAtTime( float time )
        {
            return time >= startTime && time < ( startTime + duration );
        }
    }

    public class T_16B09F79
    {
        private PhonemeType m_phonemeType;
        private SpeechSoundType m_speechSound;

        public T_16B09F79() { }

        public T_16B09F79( PhonemeType phonemeType, SpeechSoundType speechSound, int[] phonemes, string sample, int viseme )
        {
            PhonemeType = phonemeType;
            Phonemes = phonemes;
            Sample = sample;
            Viseme = viseme;
            SpeechSound = speechSound;
        }


           /// <summary>
           /// Exact sequence comparison requiring the same length and the same value at every
           /// position, so order matters and [1,2] does not match [2,1]. A null candidate or null
           /// Phonemes throws on the Length read.
           /// </summary>
           public bool IsMatch( int[] candidate )
        {
            if ( candidate.Length != Phonemes.Length )
            {
                return false;
            }

            for ( int i = 0; i < candidate.Length; i++ )
            {
                if ( candidate[i] != Phonemes[i] )
                {
                    return false;
                }
            }
            return true;
        }

        public string GetDebugString()
        {
            return "[" + Sample + "]";
        }

        public PhonemeType PhonemeType
        {
            get { return m_phonemeType; }
            set { m_phonemeType = value; }
        }

        public int[] Phonemes { get; set; }

        public string Sample { get; set; }

        public int Viseme { get; set; }

        public SpeechSoundType SpeechSound
        {
            get { return m_speechSound; }
            set { m_speechSound = value; }
        }
    }

    public class T_7958B6D7
    {
          /// <summary>
          /// Shared by every caller and filled once by InitTable. Keys use the default
          /// case-sensitive comparison, so the uppercase two-letter labels and lowercase one-letter
          /// labels never collide.
          /// </summary>
          static Dictionary<string, int> s_phonemeToViseme;

        /// <summary>
        /// Returns at once after the first build, so both public lookups can call it
        /// unconditionally. Several labels share one index, e.g. m, b and p all give 21, which
        /// makes the reverse lookup one-to-many.
        /// </summary>
        static void InitTable()
        {
            if ( s_phonemeToViseme != null )
            {
                return;
            }

            s_phonemeToViseme = new Dictionary<string, int>();


            s_phonemeToViseme[ "x" ] = 0;
            s_phonemeToViseme[ "AA" ] = 2;
            s_phonemeToViseme[ "AH" ] = 1;
            s_phonemeToViseme[ "h" ] = 12;
            s_phonemeToViseme[ "AO" ] = 3;
            s_phonemeToViseme[ "AW" ] = 9;
            s_phonemeToViseme[ "OW" ] = 8;
            s_phonemeToViseme[ "OY" ] = 10;
            s_phonemeToViseme[ "UH" ] = 4;
            s_phonemeToViseme[ "UW" ] = 7;
            s_phonemeToViseme[ "EH" ] = 4;
            s_phonemeToViseme[ "AE" ] = 1;
            s_phonemeToViseme[ "IH" ] = 6;
            s_phonemeToViseme[ "AY" ] = 11;
            s_phonemeToViseme[ "EY" ] = 4;
            s_phonemeToViseme[ "y" ] = 6;
            s_phonemeToViseme[ "IY" ] = 6;
            s_phonemeToViseme[ "r" ] = 13;
            s_phonemeToViseme[ "ER" ] = 5;
            s_phonemeToViseme[ "w" ] = 7;
            s_phonemeToViseme[ "l" ] = 14;
            s_phonemeToViseme[ "n" ] = 19;
            s_phonemeToViseme[ "NG" ] = 20;
            s_phonemeToViseme[ "DH" ] = 17;
            s_phonemeToViseme[ "d" ] = 19;
            s_phonemeToViseme[ "g" ] = 20;
            s_phonemeToViseme[ "t" ] = 19;
            s_phonemeToViseme[ "k" ] = 20;
            s_phonemeToViseme[ "z" ] = 15;
            s_phonemeToViseme[ "TH" ] = 17;
            s_phonemeToViseme[ "s" ] = 15;
            s_phonemeToViseme[ "m" ] = 21;
            s_phonemeToViseme[ "b" ] = 21;
            s_phonemeToViseme[ "p" ] = 21;
            s_phonemeToViseme[ "f" ] = 18;
            s_phonemeToViseme[ "v" ] = 18;
            s_phonemeToViseme[ "CH" ] = 16;
            s_phonemeToViseme[ "j" ] = 16;
            s_phonemeToViseme[ "SH" ] = 16;
            s_phonemeToViseme[ "ZH" ] = 16;
            s_phonemeToViseme[ "TH" ] = 16;

        }

        /// <summary>
        /// Throws InvalidOperationException for an unknown or wrongly cased label rather than
        /// returning a default; for example AA gives 2, while aa throws.
        /// </summary>
        public static int GetMSVisemeIndexFromPhoneme( string phoneme )
        {
            InitTable();

            if ( !s_phonemeToViseme.ContainsKey( phoneme ) )
            {
                throw new System.InvalidOperationException( "couldn't find the indicated phoneme in the conversion table: " + phoneme );
            }

            return s_phonemeToViseme[ phoneme ];
        }

        /// <summary>
        /// Reverse lookup that scans every entry and joins each key whose value matches. An index
        /// absent from the table throws before the scan starts.
        /// </summary>
        public static string GetAnnoPhonemeFromMSVisemeIndex( int visemeIndex )
        {
            InitTable();

            if ( !s_phonemeToViseme.ContainsValue( visemeIndex ) )
            {
                throw new System.InvalidOperationException( "couldn't find the indicated viseme index in the conversion table: " + visemeIndex );
            }

            string retString = string.Empty;
            foreach ( KeyValuePair<string, int> pair in s_phonemeToViseme )
            {
                if ( pair.Value == visemeIndex )
                {
                    retString += pair.Key + ", ";
                }
            }

            // Removes only the final character, so the last key keeps its comma while earlier keys
            // are followed by a comma and a space; for 21 the text lists m, b and p this way.
            if ( !string.IsNullOrEmpty( retString ) )
            {
                retString = retString.Remove( retString.Length - 1 );
            }


            return retString;
        }
    }

    public class T_760B8346
    {
        /// <summary>
        /// Starts with an empty list, so Frames is non-null unless replaced through the setter.
        /// </summary>
        public T_760B8346()
        {
            Frames = new List<T_E6DC38C8>();
        }

        public List<T_E6DC38C8> Frames { get; set; }

        /// <summary>
        /// Derives the index from elapsed time divided by the gap between the first two frames,
        /// assuming equal spacing. With frames at 0, 0.1 and 0.2, time 0.25 gives 2.5, truncated to
        /// 2, and later times clamp to the last index. The cast truncates toward zero, so a time
        /// less than one step before the first frame still gives 0. Only a full step earlier
        /// returns -1, as does an empty or null list.
        /// </summary>
        public int GetFrameIndexAtTime( float time )
        {
            if ( Frames == null || Frames.Count == 0 )
            {
                return -1;
            }
            if ( Frames.Count == 1 )
            {
                return 0;
            }
            float step = ( Frames[1].Time - Frames[0].Time );
            float length = ( time - Frames[0].Time );
            int ret = (int)( length / step );

            if ( ret < 0 )
            {
                return -1;
            }

            if ( ret > Frames.Count - 1 )
            {
                ret = Frames.Count - 1;
            }

            return ret;
        }

        /// <summary>
        /// Gives the two frames around time and the fraction between them: with frames at 0, 0.1
        /// and 0.2, time 0.15 gives frameA 1, frameB 2 and blend 0.5. Past the end both indices
        /// clamp to the last frame while blend stays the raw fraction, so blending two equal frames
        /// yields that frame. Fewer than two frames leaves both at -1 and blend at 0. Times before
        /// the first frame are not clamped and can give negative values.
        /// </summary>
        public void GetInterpFrames( float time, out int frameA, out int frameB, out float blend )
        {
            frameA = frameB = -1;
            blend = 0.0f;
            if ( Frames == null || Frames.Count < 2 )
            {
                return;
            }
            float step = ( Frames[1].Time - Frames[0].Time );
            float length = ( time - Frames[0].Time );
            float ft = length / step;
            frameA = (int)ft;
            frameB = frameA + 1;
            blend = (float)( ft - frameA );

            if ( frameA > Frames.Count - 1 )
            {
                frameA = ( Frames.Count - 1 );
            }
            if ( frameB > Frames.Count - 1 )
            {
                frameB = ( Frames.Count - 1 );
            }
        }

        /// <summary>
        /// Returns null whenever GetFrameIndexAtTime reports -1.
        /// </summary>
        public T_E6DC38C8 GetFrameAtTime( float time )
        {
            int ind = GetFrameIndexAtTime( time );
            if ( ind < 0 )
            {
                return null;
            }
            return Frames[ind];
        }

        /// <summary>
        /// Re-sorts by Time after every add, so the index math above, which reads Frames[0] and
        /// Frames[1] as the first two keyframes, holds whatever order frames arrive in.
        /// </summary>
        public void AddFrame( T_E6DC38C8 frame )
        {
            Frames.Add( frame );
            Frames.Sort( delegate( T_E6DC38C8 left, T_E6DC38C8 right )
                                             {
                                                 return left.Time.CompareTo( right.Time );
                                             } );
        }
    }

    public class T_7F406960
    {
        public T_7F406960() { }

        public int VisemeIndex { get; set; }

        public float Weight { get; set; }
    }

    public class T_E6DC38C8
    {
        public T_E6DC38C8()
        {
            Elements = new List<T_7F406960>();
        }

        public float Time { get; set; }

        public List<T_7F406960> Elements { get; set; }

        /// <summary>
        /// Linear search returning the first element with a matching index, or 0 when none matches,
        /// so absent visemes count as zero weight.
        /// </summary>
        public float GetElementWeight( int visemeIndex )
        {
            for ( int i = 0; i < Elements.Count; i++ )
            {
                if ( Elements[i].VisemeIndex == visemeIndex )
                {
                    return Elements[i].Weight;
                }
            }
            return 0.0f;
        }
    }
}
