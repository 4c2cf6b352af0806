using System.Linq;
using BRAROTOR;
using GALVALOR;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The first commit's fill routines (DataEditor.cs, DataObjectReader.cs, DataDeserializer.cs) read
    /// PBL records as parts of the generated reader T_E1035FC4.
    /// </summary>
    public class GeneratedReaderTests : EngineTest
    {
        public GeneratedReaderTests()
        {
            DataObjectRegistry.Clear();
        }

        public override void Dispose()
        {
            DataObjectRegistry.Clear();
            base.Dispose();
        }

        /// <summary>A schema class: each property is "protoId name", or "protoId name ref" for a link by unique id.</summary>
        private static T_80271CE0 Desc(string className, uint classId, params string[] properties)
        {
            return new T_80271CE0
            {
                className = className, classId = classId, nextPropertyIndex = properties.Length + 1,
                properties = properties.Select(p => p.Split(' ')).Select(p => new ProtoPropertyDesc
                {
                    protoId = int.Parse(p[0]), name = p[1], referenceType = p.Length > 2 ? p[2] : null,
                }).ToList(),
            };
        }

        /// <summary>Writes the object with ProtoWriter under the given schema and reads it back through the generated reader.</summary>
        private static object RoundTrip(object obj, params T_80271CE0[] classes)
        {
            var schema = new T_88C054AC { classDescriptionsDict = classes.ToDictionary(c => c.className), nextClassIndex = classes.Max(c => c.classId) + 1 };
            foreach (T_80271CE0 c in classes) c.PostLoad(schema);
            return T_E1035FC4.DeserializeFromBytes(ProtoWriter.SerializeToBytes(schema, obj, obj.GetType()));
        }

        private static readonly T_80271CE0[] Bases =
        {
            Desc("BRAROTOR.HierarchicalDataObject", 5, "2 nodeName"), Desc("BRAROTOR.EditableDataObject", 4, "1 uniqueId"),
        };

        [Fact]
        public void InteractionAndEpisodeRecordsReadBackTheirOwnAndInheritedFieldsAndLinks()
        {
            var exit = new ALRALIA._14FDF87F1.T_9C232202 { uniqueId = "exit" };
            var interaction = new ALRALIA.T_6160F3EF
            {
                uniqueId = "door", nodeName = "Door", verbPositionEnum = ALRALIA.T_6160F3EF.eInteractionLoc.kLeft,
                localizationKey = "DOOR", exitTarget = exit,
            };
            var back = (ALRALIA.T_6160F3EF)RoundTrip(interaction, Bases.Concat(new[]
            {
                Desc("ALRALIA.T_6160F3EF", 183, "1 verbPositionEnum", "3 exitTarget ref", "8 localizationKey"),
            }).ToArray());
            Assert.Equal((ALRALIA.T_6160F3EF.eInteractionLoc.kLeft, "DOOR"), (back.verbPositionEnum, back.localizationKey));
            Assert.Equal(("door", "Door"), (back.uniqueId, back.nodeName));
            // The link's target is loaded after the record: the pending fixup sets the plain (not indexed) property.
            Assert.Null(back.exitTarget);
            DataObjectRegistry.RegisterObject(exit);
            Assert.True(DataObjectRegistry.FixupPointers());
            Assert.Same(exit, back.exitTarget);

            // The episode's base (GameDataObject, id 333) is abstract and has no block of its own: the block after the
            // episode's is its tree node's (id 5), which the reader expecting 333 reads by its id through the fallback.
            var menu = new _1C948E24B.T_224FE4D7 { uniqueId = "menu" };
            DataObjectRegistry.RegisterObject(menu);
            var episode = new _1C948E24B.T_3502BF5D { uniqueId = "E1", nameKey = "EPISODE_1", initialMenu = menu };
            var episodeBack = (_1C948E24B.T_3502BF5D)RoundTrip(episode, Bases.Concat(new[]
            {
                Desc("_1C948E24B.T_3502BF5D", 334, "1 nameKey", "9 initialMenu ref"),
            }).ToArray());
            Assert.Equal(("E1", "EPISODE_1"), (episodeBack.uniqueId, episodeBack.nameKey));
            Assert.Same(menu, episodeBack.initialMenu);
        }
    }
}
