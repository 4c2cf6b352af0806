/*
 * Checks the game's serializers by round trip. The JSON serializer writes a type tag and stores
 * links between data objects by unique id, and DataObjectRegistry.FixupPointers resolves them
 * after a load. The binary path builds a schema in memory, writes it with ProtoWriter to a schema
 * file, and loads it with LoadSchema. Objects written against that schema are read back by the
 * generated reader T_E1035FC4, and in one test by the schema-driven T_92B7B381 as well. The keyed
 * SetAttribute calls and AsyncSerializer's worker and main-thread callback queue are tested
 * separately. The registry is static, so it is cleared before and after each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ALRALIA._14FDF87F1;
using BRAROTOR;
using BRAROTOR._165972D5F;
using GALVALOR;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>A data object with file-name properties, as the serializer's file-name attribute marks them.</summary>
    public class FileRefs : HierarchicalDataObject
    {
        /// <summary>
        /// A path under a registered base folder is written as that folder's token. Paths outside
        /// it are kept as they are.
        /// </summary>
        [PropertyTagB] public string icon { get; set; }
        [PropertyTagB] public string[] sounds { get; set; }
    }

    public class SerializerTests : EngineTest
    {
        public SerializerTests()
        {
            // Objects registered by an earlier test would otherwise take part in this test's
            // fix-ups.
            DataObjectRegistry.Clear();
        }

        public override void Dispose()
        {
            DataObjectRegistry.Clear();
            base.Dispose();
        }

        private static T_9C232202 Node(T_645A627 graph, string id)
        {
            // enterScene is set so the round trip can show that a subclass field survives.
            return new T_9C232202 { uniqueId = id, nodeName = id, containingGraph = graph, enterScene = true };
        }

        // ---------------------------------------------------------------- PBL schema, as a schema file describes it

        private static T_80271CE0 Desc(string className, uint classId, params string[] properties)
        {
            // Each property is "protoId name" or "protoId name ref" for a link stored by unique id.
            var desc = new T_80271CE0 { className = className, classId = classId, properties = new List<ProtoPropertyDesc>() };
            // "2 from ref" splits into protoId 2, name "from" and referenceType "ref". A two-part
            // entry leaves referenceType null.
            foreach (string[] p in properties.Select(p => p.Split(' ')))
            {
                desc.properties.Add(new ProtoPropertyDesc { protoId = int.Parse(p[0]), name = p[1], referenceType = p.Length > 2 ? p[2] : null });
            }
            // The next free property id follows the count. With six properties it is 7, and with
            // none, as for T_D6554573, it is 1.
            desc.nextPropertyIndex = desc.properties.Count + 1;
            return desc;
        }

        private static T_88C054AC Schema(params T_80271CE0[] classes)
        {
            // Classes are keyed by name. The next class id is one past the highest, so ids 200,
            // 69, 30 and 3 give 201. PostLoad then runs on each class against the full schema.
            var schema = new T_88C054AC { classDescriptionsDict = classes.ToDictionary(c => c.className), nextClassIndex = classes.Max(c => c.classId) + 1 };
            foreach (T_80271CE0 c in classes) c.PostLoad(schema);
            return schema;
        }

        /// <summary>The schema of schema files themselves, with the ids LoadSchema's own meta schema gives them.</summary>
        private static T_88C054AC MetaSchema()
        {
            return Schema(Desc("GALVALOR.T_88C054AC", 1, "1 classDescriptionsDict", "2 nextClassIndex"),
                Desc("GALVALOR.T_80271CE0", 2, "1 className", "2 classId", "3 properties", "4 nextPropertyIndex"),
                Desc("GALVALOR.ProtoPropertyDesc", 3, "1 protoId", "2 name", "3 referenceType", "4 gameSidePrefix"));
        }

        /// <summary>Writes the schema with ProtoWriter to a schema file and loads it back as the game loads its schema.</summary>
        private T_88C054AC SchemaFile(params T_80271CE0[] classes)
        {
            Directory.CreateDirectory(Persistent);
            string path = Path.Combine(Persistent, "schema.bytes");
            // The same schema.bytes is overwritten at each call. LoadSchema reads it back through
            // its own meta schema, so the ids here have to match that one.
            ProtoWriter.SerializeToFile(MetaSchema(), Schema(classes), typeof(T_88C054AC), path);
            return T_88C054AC.LoadSchema(path);
        }

        // ---------------------------------------------------------------- JSON

        [Fact]
        public void ModeGraphRoundTripsThroughJsonTextAndFileWithLinksFixedUpByUniqueId()
        {
            var graph = new T_645A627 { uniqueId = "g", nodeName = "graph" };
            T_9C232202 a = Node(graph, "a"), b = Node(graph, "b");
            graph.graphNodes = new List<T_F21F6473> { a, b };
            // fromProp is positive and toProp negative, so both signs are round-tripped. The links
            // point at the node objects themselves.
            graph.connections = new List<T_7808CA07> { new T_7808CA07 { uniqueId = "c", fromProp = 3, toProp = -2, from = a, to = b } };
            graph.graphEntry = a;
            graph.graphExit = b;
            var episode = new EpisodePlaythroughModel("E2") { episodeState = EpisodePlaythroughModel.eEpisodePlayState.kFinished };

            string text = JsonSerializer.SerializeObject(graph);
            string file = Path.Combine(Persistent, "graph.json");
            Directory.CreateDirectory(Persistent);
            JsonSerializer.SerializeObject(graph, file);
            // The type tag names the full type, which is how the loader rebuilds T_645A627 and the
            // T_9C232202 nodes, not their base types.
            Assert.Contains("\"$type\":\"BRAROTOR._165972D5F.T_645A627\"", text);

            foreach (Func<T_645A627> load in new Func<T_645A627>[] { () => JsonSerializer.DeserializeJsonObject<T_645A627>(text), () => JsonSerializer.DeserializeObject<T_645A627>(file) })
            {
                T_645A627 loaded = load();
                // Links come back as unique ids until FixupPointers resolves them. True means
                // every link found its object.
                Assert.True(DataObjectRegistry.FixupPointers());
                Assert.Equal("graph", loaded.nodeName);
                Assert.Equal(new[] { "a", "b" }, loaded.graphNodes.Select(n => n.uniqueId));
                Assert.IsType<T_9C232202>(loaded.graphNodes[0]);
                Assert.True(((T_9C232202)loaded.graphNodes[1]).enterScene);
                T_7808CA07 link = loaded.connections.Single();
                Assert.Equal((3, -2), (link.fromProp, link.toProp));
                Assert.Same(loaded.graphNodes[0], link.from);
                Assert.Same(loaded.graphNodes[1], link.to);
                Assert.Same(loaded.graphNodes[0], loaded.graphEntry);
                Assert.Same(loaded.graphNodes[1], loaded.graphExit);
                // The node's containingGraph link resolves to the loaded graph itself, not to a
                // copy.
                Assert.Same(loaded, loaded.graphNodes[1].containingGraph);
                // The next pass, loading from the file, starts from an empty registry just as the
                // first did.
                DataObjectRegistry.Clear();
            }

            var episodeBack = JsonSerializer.DeserializeJsonObject<EpisodePlaythroughModel>(JsonSerializer.SerializeObject(episode));
            Assert.Equal(("E2", EpisodePlaythroughModel.eEpisodePlayState.kFinished), (episodeBack.name, episodeBack.episodeState));
        }

        [Fact]
        public void SaveHeaderReadsBackItsIdAndDateFromJson()
        {
            var save = new GameDataSave { cachedEpisodes = new List<EpisodePlaythroughModel.eEpisodePlayState>
            {
                EpisodePlaythroughModel.eEpisodePlayState.kFinished, EpisodePlaythroughModel.eEpisodePlayState.kInProgress,
            } };
            // The header goes through its own buffer methods. uniqueId and saveDate are never set
            // here, so they are compared as the object made them.
            byte[] bytes = save.WriteToBuffer();
            GameDataSave back = GameDataSave.ReadFromBuffer(bytes);
            Assert.NotNull(back);
            Assert.Equal(save.uniqueId, back.uniqueId);
            Assert.Equal(save.saveDate, back.saveDate);
            Assert.Equal(save.cachedEpisodes, back.cachedEpisodes);
        }

        [Fact]
        public void FileNamesAreStoredUnderFolderTokensAndMadeAbsoluteOnLoad()
        {
            // Forward slashes keep the folder in the form the serializer writes, so the checks on
            // the text can match it.
            string folder = Path.Combine(Persistent, "art").Replace('\\', '/');
            JsonSerializer.ReplaceRegisteredBaseFolder("ART", folder + "/");
            var refs = new FileRefs { icon = folder + "/ui/icon.png", sounds = new[] { folder + "/a.wav", "other/b.wav" } };

            string text = JsonSerializer.SerializeObject(refs);
            // "other/b.wav" is not under the folder, so it is written unchanged. Only the two
            // paths under it get the {ART} token.
            Assert.Contains("{ART}/ui/icon.png", text);
            Assert.Contains("{ART}/a.wav", text);
            Assert.DoesNotContain(folder, text);

            // Reading back expands the token to the registered folder, so both properties equal
            // the absolute paths that were written.
            var back = (FileRefs)JsonSerializer.CreateObject(typeof(FileRefs), (Hashtable)Json.jsonDecode(text), null, null, null);
            Assert.Equal(refs.sounds, back.sounds);
            Assert.Equal(refs.icon, back.icon);
        }

        // ---------------------------------------------------------------- PBL

        [Fact]
        public void ObjectsWrittenWithProtoWriterReadBackThroughTheSchemaFileAndTheGeneratedReader()
        {
            T_88C054AC schema = SchemaFile(
                Desc("ALRALIA.T_49982C9", 200, "1 ScriptType", "2 PropertyName", "3 PropertyType", "4 FloatValue", "5 ColorValue", "6 IntValue"),
                Desc("UnityEngine.Color32", 69, "1 r", "2 g", "3 b", "4 a"),
                Desc("BRAROTOR.T_F53DDC15", 30, "1 timelineEventsPerSceneObject"),
                Desc("BRAROTOR.TimelineEvent", 3, "1 startTime"));
            Assert.NotNull(schema);
            // A class is found by its numeric id, and at 552 by its Type. Both lookups return the
            // same description object.
            T_80271CE0 loadedDesc = schema.GetClassDesc(200u);
            Assert.Equal("ALRALIA.T_49982C9", loadedDesc.className);
            Assert.Equal(new[] { "ScriptType", "PropertyName", "PropertyType", "FloatValue", "ColorValue", "IntValue" }, loadedDesc.properties.Select(p => p.name));
            // GetPropertyDesc finds a property by its proto id. Id 6 is IntValue.
            Assert.Equal(6, schema.GetPropertyDesc(loadedDesc, 6).protoId);
            Assert.Same(loadedDesc, schema.GetClassDesc(typeof(ALRALIA.T_49982C9)));

            var evt = new ALRALIA.T_49982C9
            {
                ScriptType = "Light", PropertyName = "intensité", PropertyType = ALRALIA.T_49982C9.ePropertyType.kInt,
                FloatValue = -2.5f, ColorValue = new Color32(1, 2, 3, 4), IntValue = 300,
            };
            var back = (ALRALIA.T_49982C9)T_E1035FC4.DeserializeFromBytes(ProtoWriter.SerializeToBytes(schema, evt, evt.GetType()));
            Assert.Equal(("Light", "intensité"), (back.ScriptType, back.PropertyName));
            Assert.Equal(ALRALIA.T_49982C9.ePropertyType.kInt, back.PropertyType);
            Assert.Equal((-2.5f, 300), (back.FloatValue, back.IntValue));
            Assert.Equal(new Color32(1, 2, 3, 4), back.ColorValue);

            // A dictionary keyed by scene objects stores the keys' unique ids; its entry appears once the key object
            // is loaded. Its list holds an event of a class the reader does not know (id 3): that one is skipped.
            var key = new T_4B84CB26 { uniqueId = "scene-object" };
            var events = new List<TimelineEvent> { new TimelineEvent { startTime = 1f }, evt };
            var mode = new T_F53DDC15 { timelineEventsPerSceneObject = new Dictionary<T_4B84CB26, List<TimelineEvent>> { { key, events } } };
            var modeBack = (T_F53DDC15)T_E1035FC4.DeserializeFromBytes(ProtoWriter.SerializeToBytes(schema, mode, mode.GetType()));
            // The dictionary stays empty until its key, stored by unique id, is registered.
            // FixupPointers then reports false before the registration and true after it.
            Assert.Empty(modeBack.timelineEventsPerSceneObject);
            Assert.False(DataObjectRegistry.FixupPointers());
            DataObjectRegistry.RegisterObject(key);
            Assert.True(DataObjectRegistry.FixupPointers());
            List<TimelineEvent> eventsBack = modeBack.timelineEventsPerSceneObject[key];
            // The event of the unknown class is read as null, so the list keeps its length and its
            // second entry still lines up.
            Assert.Null(eventsBack[0]);
            Assert.Equal(300, ((ALRALIA.T_49982C9)eventsBack[1]).IntValue);

            // A schema file whose post-load fails (a class id out of range) does not load.
            Assert.Null(SchemaFile(Desc("BRAROTOR.TimelineEvent", 0, "1 startTime")));
        }
        [Fact]
        public void ValuesOfObjectTypedPropertiesKeepTheirTypeAndValue()
        {
            T_88C054AC schema = SchemaFile(Desc("CurveSystem.PropertyBinding", 251, "1 className", "2 propertyName", "3 propertyType", "4 propertyValue"));
            // Each value is set as propertyValue and round-tripped through both readers, which
            // have to agree.
            object RoundTrip(object value)
            {
                var binding = new CurveSystem.PropertyBinding { className = "Light", propertyName = "color", propertyType = PropertyType.Color, propertyValue = value };
                byte[] bytes = ProtoWriter.SerializeToBytes(schema, binding, binding.GetType());
                var back = (CurveSystem.PropertyBinding)T_E1035FC4.DeserializeFromBytes(bytes);
                Assert.Equal(("Light", "color", PropertyType.Color), (back.className, back.propertyName, back.propertyType));
                Assert.Equal(back.propertyValue, T_92B7B381.DeserializeFromBytes<CurveSystem.PropertyBinding>(schema, bytes).propertyValue); // the schema-driven reader agrees
                return back.propertyValue;
            }

            // Assert.Equal compares boxed values here, so a value only passes if it comes back
            // with its original type: 7u read back as an int would not equal 7u.
            Assert.Equal(new Vector3(1, -2, 3), RoundTrip(new Vector3(1, -2, 3)));
            Assert.Equal(new Quaternion(0.5f, 0.5f, -0.5f, 0.5f), RoundTrip(new Quaternion(0.5f, 0.5f, -0.5f, 0.5f)));
            Assert.Equal(2.5f, RoundTrip(2.5f));
            Assert.Equal(true, RoundTrip(true));
            Assert.Equal(7u, RoundTrip(7u));
            Assert.Equal(new Color32(1, 2, 3, 4), RoundTrip(new Color32(1, 2, 3, 4)));
            Assert.Equal(-3, RoundTrip(-3));
            Assert.Equal((-(1L << 40), 1UL << 40), (RoundTrip(-(1L << 40)), RoundTrip(1UL << 40))); // varints beyond 32 bits
            Assert.Equal((int)PropertyType.Int, Convert.ToInt32(RoundTrip(PropertyType.Int))); // an enum comes back as its number
            Assert.Equal(ulong.MaxValue, Convert.ToUInt64(RoundTrip(_1595BE3.Direction.Reverse))); // a negative one as its two's-complement bits
        }

        [Fact]
        public void ConnectionReadsBackItsSignedFieldsInheritedIdAndLinks()
        {
            // Field 9 is one the generated reader does not know: it is skipped by its length (here two bytes long);
            // so is the conditional, of a class id (3) the reader does not know: it is skipped by its record's size.
            T_88C054AC schema = SchemaFile(Desc("BRAROTOR._165972D5F.T_7808CA07", 36, "1 fromProp", "2 from ref", "3 toProp", "4 to ref", "5 conditional", "9 nodeName"),
                Desc("BRAROTOR.EditableDataObject", 4, "1 uniqueId"), Desc("T_D6554573", 3));
            T_9C232202 a = Node(null, "a"), b = Node(null, "b");
            // The nodes are registered before the read, so the from and to links resolve during it
            // with no FixupPointers call.
            DataObjectRegistry.RegisterObject(a);
            DataObjectRegistry.RegisterObject(b);
            var link = new T_7808CA07 { uniqueId = "c", nodeName = new string('A', 200), fromProp = -2, toProp = 5, from = a, to = b, conditional = new T_D6554573() };
            var back = (T_7808CA07)T_E1035FC4.DeserializeFromBytes(ProtoWriter.SerializeToBytes(schema, link, link.GetType()));
            Assert.Equal((-2, 5), (back.fromProp, back.toProp));
            // The unknown nodeName field is skipped, so it comes back null.
            Assert.Equal(("c", null), (back.uniqueId, back.nodeName)); // uniqueId inherited, written in the base class's block
            Assert.Same(a, back.from); // links are stored by unique id
            Assert.Same(b, back.to);
        }

        // ---------------------------------------------------------------- keyed values

        [Fact]
        public void SetAttributeWritesAKeyedValueOntoThePropertyTheIdsName()
        {
            var evt = new ALRALIA.T_49982C9();
            // The first id picks the class (200) and the second picks the property by its proto
            // id: 4 is FloatValue, 6 IntValue, 5 ColorValue.
            T_E1035FC4.SetAttributeFloat(evt, 200, 4, 1.5f);
            T_E1035FC4.SetAttributeInt(evt, 200, 6, -7);
            T_E1035FC4.SetAttributeColor32(evt, 200, 5, new Color32(9, 8, 7, 6));
            Assert.Equal((1.5f, -7, new Color32(9, 8, 7, 6)), (evt.FloatValue, evt.IntValue, evt.ColorValue));

            var scene = new T_4B84CB26 { active = true };
            // For class 17, property 3 is localScale, 2 is localRotation and 4 is active.
            // localPosition is not written and stays zero.
            T_E1035FC4.SetAttributeVector3(scene, 17, 3, new Vector3(1, 2, 3));
            T_E1035FC4.SetAttributeQuaternion(scene, 17, 2, new Quaternion(0, 1, 0, 0));
            T_E1035FC4.SetAttributeBool(scene, 17, 4, false);
            Assert.Equal((Vector3.zero, new Vector3(1, 2, 3), new Quaternion(0, 1, 0, 0), false), (scene.localPosition, scene.localScale, scene.localRotation, scene.active));

            // Ids of another class, or of a property the class does not key, leave the object as it was.
            T_E1035FC4.SetAttributeFloat(evt, 17, 4, 9f);
            // Property 6 holds an int. Float and uint writes to it are ignored, so the setter's
            // value type has to match the property.
            T_E1035FC4.SetAttributeFloat(evt, 200, 6, 9f);
            T_E1035FC4.SetAttributeUInt(evt, 200, 6, 9u);
            Assert.Equal((1.5f, -7), (evt.FloatValue, evt.IntValue));
        }

        // ---------------------------------------------------------------- AsyncSerializer

        private static AsyncSerializer.FinishedSerialization? AwaitCallback(Func<AsyncSerializer.FinishedSerialization?> result)
        {
            // The main thread's pump: the game manager's Update runs the callbacks the worker queued.
            for (int i = 0; i < 500 && result() == null; i++)
            {
                // Each try sleeps 10 ms for the worker, then runs a frame. After 500 tries, about
                // five seconds, the result is returned even if it is still null.
                System.Threading.Thread.Sleep(10);
                Engine.Frame();
            }
            return result();
        }

        [Fact]
        public void AsyncSerializerWritesJsonOnItsWorkerAndCallsBackOnTheMainThread()
        {
            // The first scene supplies the game manager whose Update runs the queued callbacks.
            Program.BuildFirstScene();
            var episode = new EpisodePlaythroughModel("É3") { episodeState = EpisodePlaythroughModel.eEpisodePlayState.kInProgress };
            int mainThread = Environment.CurrentManagedThreadId, callbackThread = -1;
            AsyncSerializer.FinishedSerialization? result = null;
            // A null object is refused at once and nothing is queued.
            Assert.False(AsyncSerializer.Serialize(null));
            // By default a deep copy is queued: a change made once Serialize returns is not in the result.
            Assert.True(AsyncSerializer.Serialize(episode, r => { result = r; callbackThread = Environment.CurrentManagedThreadId; }));
            episode.episodeState = EpisodePlaythroughModel.eEpisodePlayState.kFinished;

            Assert.NotNull(AwaitCallback(() => result));
            Assert.Equal(mainThread, callbackThread);
            Assert.Equal(AsyncSerializer.eSerializationStatus.kSerialized, result.Value.m_serilizationStatus);
            // The bytes decode as ASCII and still give back "É3", so the JSON holds that name in
            // an escaped ASCII form.
            var back = JsonSerializer.DeserializeJsonObject<EpisodePlaythroughModel>(Encoding.ASCII.GetString(result.Value.m_serializedData));
            Assert.Equal(("É3", EpisodePlaythroughModel.eEpisodePlayState.kInProgress), (back.name, back.episodeState));
        }

        [Fact]
        public void ACallbackThatThrowsDoesNotRunTheCallbacksAgain()
        {
            int thrown = 0, called = 0;
            // Both callbacks are queued first. Nothing runs until Update.
            AsyncSerializerCallbacks.CallCallback(r => { thrown++; throw new InvalidOperationException(); }, default);
            AsyncSerializerCallbacks.CallCallback(r => called++, default);
            Assert.Throws<InvalidOperationException>(() => AsyncSerializerCallbacks.Update());
            AsyncSerializerCallbacks.Update();
            AsyncSerializerCallbacks.Update();
            // Over the three updates each callback runs once. The one that threw is not retried,
            // and the one queued after it still runs.
            Assert.Equal((1, 1), (thrown, called));
        }
    }
}
