/*
 * Streams baked animation files through fixed pools: three sequence slots and five chunk buffers,
 * each with its own state machine. LoadSequence and ActivateSequence queue a sequence, and Update,
 * called each frame, keeps at most one file read running, serving queued sequence headers before
 * any chunk. A sequence read has two steps, a 14-byte header and then its tables, after which the
 * slot is in use. SetTime on the active sequence releases chunks whose frames have passed and
 * queues the next one, which Update later reads into a pooled buffer. Freeing a slot or chunk
 * while its read is running only marks it cancelled, and the completion then frees it instead of
 * filling it. Init must run before any other method.
 */
using UnityEngine;
using AnimationBaking;
using GALROLIA3;

namespace AnimationBaking
{
	public class BakedAnimStreamer {
		/// <summary>
		/// What the one read in flight is for; only in kIdle does Update start another read.
		/// </summary>
		internal enum State
		{
			kIdle,
			kLoadingAnimDataChunk,
			kLoadingSequenceHeaderData,
			kLoadingSequenceTableData,
		};
		
		/// <summary>
		/// Chunks one sequence can hold at once; public because BakedAnimSequenceInfo sizes its
		/// array with it.
		/// </summary>
		public const int            c_maxActiveChunks           = 3;
		/// <summary>
		/// Sequence slots; LoadSequence returns null when all are taken.
		/// </summary>
		const     int               c_maxSequences              = 3;
		/// <summary>
		/// Chunk pool shared by all sequences: three sequences at three chunks each would want
		/// nine, so GetAvailableChunk can run dry, and LoadNextChunk then retries on a later
		/// SetTime.
		/// </summary>
		const     int               c_maxLoadedChunks           = 5;
		/// <summary>
		/// Size of m_readBuffer, which header and table reads share.
		/// </summary>
		const     int               c_initialReadSize           = 111614;
		const     int               c_staticAnimationDataSize   = 5;
		
		T_38770746                  m_streamSource;
		BakedAnimSequenceInfo[]     m_sequences;
		BakedAnimChunkInfo[]        m_chunks;
		T_D20FB1BE              m_fileSource;
		T_A667289F              m_fileLoader;
		
		/// <summary>
		/// The slot the running header or table read belongs to; set when that read starts and used
		/// when it completes.
		/// </summary>
		BakedAnimSequenceInfo       m_loadingSequence;
		BakedAnimChunkInfo          m_loadingChunk;

		/// <summary>
		/// The sequence SetSequenceTime drives and whose chunks win ties in Update.
		/// </summary>
		BakedAnimSequenceInfo       m_activeSequence;
		internal State              m_state          = State.kIdle;

		/// <summary>
		/// Makes repeated Init calls keep the existing pools.
		/// </summary>
		bool                        m_initialized  = false;
		
		byte[]                      m_readBuffer              = new byte[    c_initialReadSize];
		T_E4B0F715                    m_readBufferReader       = new T_E4B0F715();
		
		
		public BakedAnimStreamer () {
		}
		
		/// <summary>
		/// Before this runs, m_sequences and m_chunks are null, so every other method depends on
		/// it.
		/// </summary>
		public void                 Init                    () {
			if (m_initialized) {
				return;
			}
			
			m_initialized = true;
			
			m_fileSource = new T_D20FB1BE();
			m_fileLoader = new T_A667289F();
			m_chunks = new BakedAnimChunkInfo[c_maxLoadedChunks];
			for (int c = 0; c < c_maxLoadedChunks; ++c) {
				m_chunks[c] = new BakedAnimChunkInfo ();
			}

			m_sequences = new BakedAnimSequenceInfo[c_maxSequences];
			for (int s = 0; s < c_maxSequences; ++s) {
				m_sequences[s] = new BakedAnimSequenceInfo (this);
			}
		}

		/// <summary>
		/// Re-activating the current name returns it unchanged; switching unloads the old sequence
		/// first (one whose read is in flight is cancelled, so the read does not fill the new one),
		/// and a full pool returns null.
		/// </summary>
		public BakedAnimSequenceInfo    ActivateSequence    (string sequenceName) {
			if (m_activeSequence != null) {
				// After a failed read Unload sets the slot's m_filename to empty, so the same name
				// no longer matches here and is queued again.
				if (m_activeSequence.m_filename.Equals(sequenceName)) {
					return m_activeSequence;
				}
				
				m_activeSequence.m_active = false;
				UnloadSequence(m_activeSequence.m_filename);
			}
			
			m_activeSequence = null;
			m_activeSequence = LoadSequence(sequenceName);
			if (m_activeSequence != null) {
				m_activeSequence.m_active = true;
			}
			
			return m_activeSequence;
		}

		/// <summary>
		/// Returns the live slot already holding the name if there is one, so a name is not queued
		/// twice; otherwise claims the first free slot. A new slot starts inactive, and
		/// ActivateSequence marks it active.
		/// </summary>
		public BakedAnimSequenceInfo    LoadSequence        (string sequenceName) {
			for (int s = 0; s < c_maxSequences; ++s) {
				BakedAnimSequenceInfo ret = m_sequences[s];
				// Cancelling slots are passed over: their pending read will free them, so a new
				// request for the same name takes a fresh slot.
				if (ret.m_state != BakedAnimSequenceInfo.State.kAvailable && ret.m_state != BakedAnimSequenceInfo.State.kCancelLoading) {
					if (ret.m_filename.Equals(sequenceName)) {
						return ret;
					}
				}
			}

			// Find available slot
			for (int s = 0; s < c_maxSequences; ++s) {
				if (m_sequences[s].m_state == BakedAnimSequenceInfo.State.kAvailable) {
					// Create available slot
					m_sequences[s].QueueForLoad(sequenceName);
					m_sequences[s].m_active = false;
					return m_sequences[s];
				}
			}
			
			return null;
		}

		/// <summary>
		/// Every slot with the name is handled: running reads are marked to cancel, queued or
		/// in-use slots are freed at once, and free or cancelling slots are left as they are.
		/// </summary>
		public void                 UnloadSequence      (string sequenceName) {
			for (int s = 0; s < c_maxSequences; ++s) {
				BakedAnimSequenceInfo ret = m_sequences[s];
				// m_filename is null only on a slot that was never queued.
				if (ret.m_filename != null && ret.m_filename.Equals(sequenceName)) {
					switch (ret.m_state) {
						case BakedAnimSequenceInfo.State.kAvailable:              break;
						case BakedAnimSequenceInfo.State.kLoadingHeader:
						case BakedAnimSequenceInfo.State.kLoadingData:        ret.m_state = BakedAnimSequenceInfo.State.kCancelLoading;   break;
						case BakedAnimSequenceInfo.State.kInUse:
						case BakedAnimSequenceInfo.State.kLoadQueued:         ret.Unload();  break;
						case BakedAnimSequenceInfo.State.kCancelLoading:              break;
					}
				}
			}
		}
		
		/// <summary>
		/// First free buffer in pool order, or null when all five are busy.
		/// </summary>
		internal BakedAnimChunkInfo          GetAvailableChunk              () {
			for (int c = 0; c < c_maxLoadedChunks; ++c) {
				if (m_chunks[c].m_state == BakedAnimChunkInfo.State.kAvailable) {
					return m_chunks[c];
				}
			}
			
			return null;
		}

		/// <summary>
		/// Passes on SetTime's result: -1 while the active sequence is queued or loading, seconds
		/// left when in use, and 0 with no active sequence or a free or cancelling slot.
		/// </summary>
		public float                SetSequenceTime     (float time) {
			if (m_activeSequence != null) {
				return m_activeSequence.SetTime(time);
			}
			return 0.0f;
		}
		
		/// <summary>
		/// Polls the one outstanding read and hands its bytes on when it completes; if the streamer
		/// ends up idle, the next read is started in the same call.
		/// </summary>
		public void                 Update                  () {
			
			// Processing any completed load
			if (m_state == State.kLoadingSequenceHeaderData) {
				switch (m_fileLoader.GetStatus()) {
					case T_A667289F.Status.Complete:
					{
						m_readBufferReader.Setup(m_readBuffer, 0);
						m_loadingSequence.HeaderLoaded(m_readBufferReader);
						
						// Load rest of header
						if (m_loadingSequence.m_state != BakedAnimSequenceInfo.State.kAvailable) {
							// A slot cancelled during the header read is freed by HeaderLoaded and
							// gets no table read.
							m_state  = State.kLoadingSequenceTableData;
							// Tables are read from the file position where the header reader
							// stopped, TableSize bytes, into the same shared buffer.
							m_fileLoader.Load(m_fileSource, m_loadingSequence.m_filename, m_readBufferReader.Position(), m_loadingSequence.m_sequenceHeader.TableSize(), m_readBuffer);
						} else {
							m_state  = State.kIdle;
						}
					}

					break;

					case T_A667289F.Status.Loading:
						break;

				default:
					T_EF48DC26.Msg("Error with file load");
					// A failed read frees the sequence it was for, and the streamer goes on.
					m_loadingSequence.Unload();
					m_state  = State.kIdle;
					break;
				}
			} else

			if (m_state == State.kLoadingSequenceTableData) {
				switch (m_fileLoader.GetStatus()) {
					case T_A667289F.Status.Complete:

						// Uses the same 14 as the header read length in the idle branch below; the
						// two must change together.
						m_readBufferReader.Setup(m_readBuffer, 14);
						// A slot cancelled during the table read is freed here instead of parsed.
						m_loadingSequence.TablesLoaded(m_readBufferReader);
						
						m_state  = State.kIdle;
						break;
					
					case T_A667289F.Status.Loading:
						break;

				default:
					T_EF48DC26.Msg("Error with file load");
					// A failed read frees the sequence it was for, and the streamer goes on.
					m_loadingSequence.Unload();
					m_state  = State.kIdle;
					break;
				}
			} else

			if (m_state == State.kLoadingAnimDataChunk) {
				switch (m_fileLoader.GetStatus()) {
					case T_A667289F.Status.Complete:
						// Loaded turns a chunk cancelled mid-read back into a free buffer instead
						// of putting it in use.
						m_loadingChunk.Loaded();
						m_loadingChunk  = null;
						
						m_state  = State.kIdle;
						break;
					
					case T_A667289F.Status.Loading:
						break;

				default:
					T_EF48DC26.Msg("Error with file load");
					// A failed read cancels the chunk, which its sequence frees when done with it,
					// and the streamer goes on.
					m_loadingChunk.Unload();
					m_loadingChunk  = null;
					m_state  = State.kIdle;
					break;
				}
			}
			
			// Start queued reads
			if (m_state == State.kIdle) {
				
				// Select highest priority out of the available reads
				int frame = Time.frameCount + 1;                                      // lower index = higher priority
				
				// First, is there any sequence headers to load? These only occur at the beginning of a sequence, so have a high priority to get loaded in time.
				BakedAnimSequenceInfo seqInfo = null;
				// Picks the queued sequence with the smallest m_queuedFrame; starting from
				// frameCount + 1 lets anything queued up to this frame qualify, and the strict
				// less-than keeps the lowest slot on ties. Example: slots queued at frames 10, 8
				// and 8 give slot 1.
				for (int s = 0; s < c_maxSequences; ++s) {
					BakedAnimSequenceInfo sequence = m_sequences[s];
					if (sequence.m_state == BakedAnimSequenceInfo.State.kLoadQueued && sequence.m_queuedFrame < frame) {
						seqInfo = sequence;
						frame   = sequence.m_queuedFrame;
					}
				}
				
				// While any sequence header is waiting, no chunk read starts.
				if (seqInfo != null) {
					// Need to load this sequence header asap
					m_state          = State.kLoadingSequenceHeaderData;
					seqInfo.m_state  = BakedAnimSequenceInfo.State.kLoadingHeader;
					m_loadingSequence           = seqInfo;
					
					// Header read: 14 bytes from file offset 0 into the shared buffer.
					m_fileLoader.Load(m_fileSource, seqInfo.m_filename, 0, 14, m_readBuffer);
					
					
				} else {        // if (seqInfo != null) {
					
					// Find high priority load
					frame = Time.frameCount + 1;                        // reset frame
					BakedAnimChunkInfo chunkInfo = null;
					
					// Return oldest queued load
					for (int c = 0; c < c_maxLoadedChunks; ++c) {
						BakedAnimChunkInfo chunk = m_chunks[c];
						if (chunk.m_state == BakedAnimChunkInfo.State.kQueuedForLoad) {
							bool available = false;
							
							// When the best chunk so far and this one differ in whether their
							// sequence is active, the active one wins regardless of age; otherwise
							// the older queue frame wins. Example: best is an inactive chunk from
							// frame 5 and this one is active from frame 9, so this one is taken
							// and frame becomes 9.
							if (chunkInfo != null && chunkInfo.m_sequenceInfo.m_active != chunk.m_sequenceInfo.m_active) {
								available = chunk.m_sequenceInfo.m_active;            // Active sequence has higher priority than inactive sequence
							} else {
								available = chunk.m_queuedFrame < frame;                  // By frame queued
							}
							
							if (available) {
								chunkInfo   = chunk;
								frame       = chunk.m_queuedFrame;
							}
						}
					}
					
					if (chunkInfo != null) {
						m_state          = State.kLoadingAnimDataChunk;
						// Set before the read starts, so a later Unload becomes a cancel and the
						// completion frees the chunk.
						chunkInfo.m_state  = BakedAnimChunkInfo.State.kLoading;
						m_loadingChunk           = chunkInfo;
						
						// Reads m_chunkSize bytes from the chunk's file offset into that chunk's
						// own buffer.
						m_fileLoader.Load(m_fileSource, 
						               m_loadingChunk.m_sequenceInfo.m_filename, 
						               m_loadingChunk.m_chunkEntry.m_offset, 
						               m_loadingChunk.m_chunkEntry.m_chunkSize, 
						               m_loadingChunk.m_dataBuffer);
					}
				}   // if (seqInfo != null)
			}   // if (m_state == State.kIdle)
		}
		
		/// <summary>
		/// On a loading chunk Unload only marks it cancelled; the buffer returns to the pool when
		/// its read completes.
		/// </summary>
		internal void          ReleaseChunk          (BakedAnimChunkInfo chunk) {
			chunk.Unload();
		}
	}


	/// <summary>
	/// One pooled chunk buffer: LoadNextChunk queues it, Update marks it loading, Loaded puts it in
	/// use and Unload frees it; a chunk unloaded while loading is marked cancelled and freed on
	/// completion.
	/// </summary>
	public class BakedAnimChunkInfo {
		internal enum State
		{
			kAvailable,
			kInUse,
			kQueuedForLoad,
			kLoading,
			kCancelLoading,
		}
		public BakedAnimSequenceInfo       m_sequenceInfo;
		public T_FCDC1F18               m_chunkEntry;
		internal State               m_state      = State.kAvailable;
		/// <summary>
		/// Time.frameCount when queued; among chunks with the same active flag, Update reads the
		/// oldest first.
		/// </summary>
		internal int                 m_queuedFrame     = 0;
		/// <summary>
		/// Allocated once per pool entry and reused for every chunk that entry holds.
		/// </summary>
		public byte[]               m_dataBuffer    = new byte[ 1024 * 128];
		
		T_E4B0F715                     m_reader  = new T_E4B0F715();

		public BakedAnimChunkInfo () {
		}
		
		public void                 Loaded                  () {
			if (m_state == State.kCancelLoading) {
				m_state  = State.kAvailable;
				return;
			} 
			
			m_reader.Setup(m_dataBuffer, (int)m_chunkEntry.m_offset);
			m_state = State.kInUse;
		}
		public void                 Unload                  () {
			if (m_state == State.kLoading) {
				m_state  = State.kCancelLoading;
				return;
			}
			m_state  = State.kAvailable;
		}
	}

	/// <summary>
	/// One sequence slot: it goes from queued to loading the header, loading data and then in use;
	/// Unload frees its chunks and returns it to available from any state.
	/// </summary>
	public class BakedAnimSequenceInfo {
		internal enum State
		{
			kAvailable,
			kInUse,
			kLoadQueued,
			kLoadingHeader,
			kLoadingData,
			kCancelLoading,
		}
		internal State               m_state = State.kAvailable;
		internal int                 m_queuedFrame;
		internal string              m_filename = null;
		
		BakedAnimStreamer           m_streamer;

		internal bool                m_active   = false;                         // Active?
		int                 m_currentFrame;
		
		public T_A1E52264           m_sequenceHeader   = new T_A1E52264();
		/// <summary>
		/// Index of the last chunk entry queued; -1 means none, so the first LoadNextChunk takes
		/// entry 0.
		/// </summary>
		int                 m_lastLoadedChunk        = -1;
		BakedAnimChunkInfo[]        m_activeChunks = new BakedAnimChunkInfo[BakedAnimStreamer.c_maxActiveChunks];
		
		public BakedAnimSequenceInfo (BakedAnimStreamer streamer) {
			m_streamer = streamer;
		}

		public void                 QueueForLoad            (string filename) {
			m_state = State.kLoadQueued;         // Will be loaded eventually - FIFO
			m_filename = filename;
			m_queuedFrame = Time.frameCount;            // Track when queued
		}
		public void                 Unload                  () {
			for (int i = 0; i < m_activeChunks.Length; ++i) {
				if (m_activeChunks[i] != null) {
					m_activeChunks[i].Unload();
					m_activeChunks[i] = null;
				}
			}
			// Empty rather than null, so once a slot has been used its m_filename stays non-null.
			m_filename = string.Empty;
			m_lastLoadedChunk = -1;
			m_state = State.kAvailable;
		}
		
		public float                SetTime                 (float time) {
			switch (m_state) {
				case State.kLoadQueued:
				case State.kLoadingHeader:
				case State.kLoadingData:
					return -1.0f;
				
				case State.kInUse:
					break;
				
				default:
					return 0.0f;
			}
			
			// Example: time 2.5 s gives frame 150; with 200 frames timeLeft is (199 - 150) / 60,
			// about 0.82 s, and with 120 frames the frame clamps to 119 and timeLeft is 0.
			m_currentFrame    = Mathf.FloorToInt(time * SceneAnimBaker.c_bakeFramesPerSecond);           // SceneAnimBaker.c_bakeFramesPerSecond  Must match bake tooling
			if (m_currentFrame >= m_sequenceHeader.m_numFrames) {
				m_currentFrame = m_sequenceHeader.m_numFrames - 1;
			}
			float  timeLeft    = (m_sequenceHeader.m_numFrames - 1 - m_currentFrame) / SceneAnimBaker.c_bakeFramesPerSecond;

			// Clear out old chunks
			for (int i = 0; i < m_activeChunks.Length; ++i) {
				BakedAnimChunkInfo chunk = m_activeChunks[i];
				// A chunk is released once its last frame is behind the current frame, which frees
				// its slot for LoadNextChunk below.
				if (chunk != null && chunk.m_chunkEntry.m_lastFrame < m_currentFrame) {
					m_streamer.ReleaseChunk(chunk);
					m_activeChunks[i] = null;
				}
			}
			
			// Load next chunk if available
			LoadNextChunk    ();
			
			return timeLeft;
		}
		
		/// <summary>
		/// Queues at most one chunk per call: the entry after m_lastLoadedChunk goes into this
		/// sequence's first empty slot, using a buffer from the shared pool.
		/// </summary>
		void                LoadNextChunk            () {
			if (m_lastLoadedChunk >= m_sequenceHeader.m_numChunks - 1) {                      // Chunk zero skipped because the init load covered this chunk
				return;
			}
			
			// Find slot
			int slot = -1;
			for (int i = 0; i < m_activeChunks.Length; ++i) {
				if (m_activeChunks[i] == null) {
					slot = i;
					break;
				}
			}
			if (slot == -1) {
				return;
			}
			
			// Load next chunk
			m_lastLoadedChunk           += 1;
			
			T_FCDC1F18 entry        = m_sequenceHeader.m_chunkEntries[m_lastLoadedChunk];
			BakedAnimChunkInfo chunkInfo     = m_streamer.GetAvailableChunk();
			if (chunkInfo == null) {
				// Rolled back when the pool is empty, so the same entry is tried again on the next
				// SetTime.
				m_lastLoadedChunk       -= 1;
				return;
			}
			
			// Only queued here; Update starts the read later and prefers chunks of the active
			// sequence.
			chunkInfo.m_state   = BakedAnimChunkInfo.State.kQueuedForLoad;
			chunkInfo.m_queuedFrame  = Time.frameCount;
			chunkInfo.m_chunkEntry = entry;
			chunkInfo.m_sequenceInfo  = this;
			
			m_activeChunks[slot]        = chunkInfo;
			T_EF48DC26.Msg("Load Chunk");
		}
		
		/// <summary>
		/// Called by Update after the 14-byte read; a slot cancelled in the meantime is freed here
		/// instead of parsed.
		/// </summary>
		public void                 HeaderLoaded            (T_E4B0F715 reader) {
			if (m_state == State.kCancelLoading) {
				Unload();
				return;
			}
			
			m_sequenceHeader.ReadHeader(reader);
			m_state = State.kLoadingData;
		}
		/// <summary>
		/// Once the tables are parsed the slot is in use and its first chunk is queued right away,
		/// before any SetTime call.
		/// </summary>
		public void                 TablesLoaded            (T_E4B0F715 reader) {
			if (m_state == State.kCancelLoading) {
				Unload();
				return;
			}
			
			m_sequenceHeader.ReadTables(reader);
			m_state = State.kInUse;
			
			// Load next chunk if available
			LoadNextChunk    ();
		}
	}
}
