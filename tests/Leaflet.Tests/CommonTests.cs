/*
 * Round-trips a small object tree through the chunk serializer and drives the UI command manager
 * through tool strip items. Node writes each field as an id-tagged chunk and reads fields back by
 * switching on the id. For each child chunk it starts a nested read into a new Node. The
 * serializer also calls OnReadReady and OnReadSuccess, which only set flags that the test checks.
 * The command tests bind items by their Tag and check two things: that clicks run the registered
 * handler, and that the update handler sets Enabled and Checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TelbeRo.Common.File;
using TelbeRo.Common.Forms.UICommands;
using Xunit;

namespace Leaflet.Tests
{
    public class ChunkSerializerTests
    {
        const string Prefix = "TelbeRoTest000";

        class Node : IChunkSerializable
        {
            internal string Name;
            internal int Value;
            internal List<Node> Children = new List<Node>();
            internal bool Ready, Success;

            public void OnWriteChunk(ChunkStream stream)
            {
                stream.WriteStringChunk(1, Name);
                stream.WriteIntChunk(2, Value);
                foreach (var child in Children)
                    stream.WriteSerializableChunk(3, child);
            }

            /// <summary>
            /// Handles one chunk by id. Id 1 reads a string of the given length and id 2 reads an
            /// int. Id 3 creates a child, fills it through ReadChunkStart, and only then adds it.
            /// Other ids do nothing here.
            /// </summary>
            public void OnReadChunk(BinaryStream stream, ushort id, int length, object param)
            {
                switch (id)
                {
                    case 1: Name = stream.ReadString(length); break;
                    case 2: Value = stream.ReadInt(); break;
                    case 3:
                        var child = new Node();
                        ChunkSerializer.ReadChunkStart(stream, length, child);
                        Children.Add(child);
                        break;
                }
            }

            public void OnReadReady() { Ready = true; }
            public void OnReadSuccess() { Success = true; }
        }

        static byte[] Write(Node node)
        {
            using (var ms = new MemoryStream())
            {
                // The same prefix must be passed to Unserialize; the refusal test shows that a
                // different one is rejected.
                ChunkSerializer.Serialize(ms, Prefix, node);
                return ms.ToArray();
            }
        }

        [Fact]
        public void NestedObjectsReadBackEqual()
        {
            // Multibyte strings and a negative int, one level of nesting deep, must come back
            // unchanged.
            var root = new Node { Name = "ページ", Value = 7 };
            root.Children.Add(new Node { Name = "図形", Value = -3 });
            var back = new Node();
            ChunkSerializer.Unserialize(Write(root), Prefix, back);
            Assert.True(back.Ready && back.Success);
            Assert.Equal("ページ", back.Name);
            Assert.Equal(7, back.Value);
            Assert.Equal("図形", Assert.Single(back.Children).Name);
            Assert.Equal(-3, back.Children[0].Value);
        }

        [Fact]
        public void WrongPrefixAndTruncatedFileAreRefused()
        {
            var bytes = Write(new Node { Name = "a", Value = 1 });
            Assert.Throws<ChunkSerializerException>(() => ChunkSerializer.Unserialize(bytes, "OtherPrefix000", new Node()));
            // Dropping the last three bytes must also be refused with the serializer's own
            // exception rather than yielding a partial tree.
            Array.Resize(ref bytes, bytes.Length - 3);
            Assert.Throws<ChunkSerializerException>(() => ChunkSerializer.Unserialize(bytes, Prefix, new Node()));
        }
    }

    public class UICommandManagerTests
    {
        enum Cmd { Open, Save, Zoom }

        [Fact]
        public void MenuItemBoundByTagExecutesAndUpdates()
        {
            var manager = new UICommandManager<Cmd>();
            var executed = new List<Cmd>();
            // One registration covers both Open and Save. Its update handler enables only Open and
            // checks only Save, and its execute handler records which command ran.
            manager.AddCommandInfo(Cmd.Open, Cmd.Save,
                (cmd, ui) => { ui.Enabled = cmd == Cmd.Open; ui.Checked = cmd == Cmd.Save; },
                (cmd, sender, e, preview) => executed.Add(cmd), false);

            var open = new ToolStripMenuItem("開く") { Tag = Cmd.Open };
            // A string tag that names the enum member binds as well as the enum value itself, as
            // the executed list shows.
            var save = new ToolStripMenuItem("保存") { Tag = "Save" };
            var file = new ToolStripMenuItem("ファイル");
            file.DropDownItems.AddRange(new ToolStripItem[] { open, save });
            var strip = new ToolStrip();
            var button = new ToolStripButton("保存") { Tag = Cmd.Save };
            strip.Items.AddRange(new ToolStripItem[] { file, button });
            // SetupToolStrip must reach items nested in a drop-down, because Open and Save sit
            // under the File menu item, not on the strip itself.
            manager.SetupToolStrip(strip);

            open.PerformClick();
            save.PerformClick();
            Assert.Equal(new[] { Cmd.Open, Cmd.Save }, executed.ToArray());

            manager.UpdateToolStripItems(strip);
            // The Save button is tagged with the shared command info, so the shared update handler
            // disables it and checks it.
            Assert.False(button.Enabled);
            Assert.True(button.Checked);
        }

        [Fact]
        public void PreExecuteFalseSkipsCommand()
        {
            var manager = new UICommandManager<Cmd>();
            int count = 0;
            manager.AddCommandInfo(Cmd.Zoom, null, (cmd, sender, e, preview) => count++, true);
            // A PreExecute handler that returns false stops the click before the command's execute
            // handler runs.
            manager.PreExecute += () => false;
            var item = new ToolStripMenuItem { Tag = Cmd.Zoom };
            manager.SetupItem(item);
            item.PerformClick();
            Assert.Equal(0, count);
        }
    }
}
