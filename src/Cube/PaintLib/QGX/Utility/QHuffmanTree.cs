/*
 * Builds, stores and applies a binary code tree over byte values for encoding and decoding bit
 * streams. Leaves are the byte values 0–255 themselves, and internal nodes are numbered from 256
 * in creation order, each with a left and right child in Nodes; every build method adds the root
 * first so it gets RootNodeNo. A tree comes from symbol counts (BuildFromFrequency), a
 * fixed-length layout (BuildBalanceTree, LoadBalanceTree) or a stored shape (Load), and Store and
 * CalcStoredLength write or size that shape. SetupBitPattern must run before EncodeByte to give
 * each leaf its bit path, while DecodeByte walks the tree bit by bit from the root.
 */
using System.Collections.Generic;
using System;
using System.IO;

namespace TelbeRo.Cube.PaintLib.QGX.Utility
{
	public class QHuffmanTree
	{
		public const int MaxDataBits = 8;
		public const int MaxNum = 0x100;
		/// <summary>
		/// Any number below this is a leaf, so IsLeaf is a single comparison.
		/// </summary>
		public const int RootNodeNo = MaxNum;

		/// <summary>
		/// Two entries per internal node: index (no − 256) × 2 holds the left child and the next
		/// one the right; e.g. node 257 uses entries 2 and 3.
		/// </summary>
		protected List<int> Nodes { get; set; }
		public int NodeCount { get { return Nodes.Count / 2; } }
		public int LeafCount { get; protected set; }

		public int[] Frequencies { get; protected set; }
		public System.Collections.BitArray[] BitPatterns { get; protected set; }

		public QHuffmanTree()
		{
			Nodes = new List<int>(512);
			Frequencies = null;
			BitPatterns = null;
		}

		public void AllocFrequencyBuffer()
		{
			// Indexed by node number: 0–255 hold symbol counts the caller fills in, and 256 upward
			// receive the merged totals BuildFromFrequency writes; it must exist before
			// BuildFromFrequency or CalcCompressLength run.
			Frequencies = new int[512];
		}

		#region ノードの追加と取得

		protected int AddNode()
		{
			// The number is taken before the two slots are appended, so it is 256 plus the node
			// count so far; both children start as 0.
			int nodeNo = NodeCount + MaxNum;
			Nodes.Add(0);
			Nodes.Add(0);
			return nodeNo;
		}

		protected void SetNode(int nodeNo, bool right, int subNodeNo)
		{
			Nodes[(nodeNo - MaxNum) * 2 + (right?1:0)] = subNodeNo;
		}

		public int GetNode(int nodeNo, bool right)
		{
			return Nodes[(nodeNo - MaxNum) * 2 + (right?1:0)];
		}

		//! 根元に一番近い葉を探す
		public int FindLeaf()
		{
			// Internal nodes are scanned in creation order, left child before right; in a one-leaf
			// tree the result is the root's left child, the only symbol.
			int retNodeNo = -1;
			for (int i = 0; i < NodeCount; i++)
			{
				int childNo = GetNode(MaxNum + i, false);
				if (IsLeaf(childNo))
				{
					retNodeNo = childNo;
					break;
				}
				childNo = GetNode(MaxNum + i, true);
				if (IsLeaf(childNo))
				{
					retNodeNo = childNo;
					break;
				}
			}
			return retNodeNo;
		}

		public static bool IsLeaf(int nodeNo)
		{
			return (nodeNo < MaxNum);
		}

		#endregion

		#region ビットのテストと変更

		protected static bool BitTest(byte[] bits, int ofs)
		{
			// Bits are numbered least significant first within each byte; e.g. offset 10 is bit 2
			// of byte 1.
			return ((bits[ofs / 8]) & (1 << (ofs % 8))) != 0;
		}

		protected static void BitSet(byte[] bits, int ofs, bool val)
		{
			if (val)
				bits[ofs / 8] |= (byte)(1 << (ofs % 8));
			else
				bits[ofs / 8] &= (byte)~(1 << (ofs % 8));
		}

		#endregion

		#region 読み込み、書き込み

		/// <summary>
		/// Reads a 16-bit size with that many shape bytes, then a 16-bit leaf count with one byte
		/// per leaf. The shape is a preorder walk, 1 for an internal node and 0 for a leaf whose
		/// value is the next leaf byte; 64 bytes hold 512 bits, enough for 256 leaves and 255
		/// internal nodes. Returns false on out-of-range counts, on running out of shape bits or
		/// leaf bytes, or past 256 internal nodes.
		/// </summary>
		public bool Load(IQBitReader reader)
		{
			int nodeInfoSize = reader.ReadWord();
			if (nodeInfoSize < 1 || nodeInfoSize > 64)
				return false;
			byte[] nodeInfo = new byte[nodeInfoSize];
			reader.ReadBytes(nodeInfo, true);

			int leafCount = reader.ReadWord();
			if (leafCount < 1 || leafCount > MaxNum)
				return false;
			LeafCount = leafCount;
			byte[] leafInfo = new byte[leafCount];
			reader.ReadBytes(leafInfo, true);

			// A clear first bit means a one-symbol tree: the root's left child is the single leaf.
			if (!BitTest(nodeInfo, 0)) // 葉のみ
			{
				LeafCount = 1;
				int nodeNo = AddNode();
				SetNode(nodeNo, false, leafInfo[0]);
			}
			else
			{
				int nodeInfoOfs = 1; // 最初のツリーは跳ばして完成済み
				int leafInfoOfs = 0;

				Stack<Tuple<int, bool>> nodeStack = new Stack<Tuple<int, bool>>();
				{
					int nodeNo = AddNode();
					nodeStack.Push(Tuple.Create<int, bool>(nodeNo, false));
				}

				do
				{
					if (nodeInfoOfs >= nodeInfoSize * 8)
						return false;
					int childNo;
					if (BitTest(nodeInfo, nodeInfoOfs++))
					{
						childNo = AddNode();
						if (childNo >= (MaxNum * 2))
							return false;
					}
					else
					{
						if (leafInfoOfs >= leafCount)
							return false;
						childNo = leafInfo[leafInfoOfs++];
					}

					// Fills the slot on top; after a left slot its node's right slot goes back on
					// the stack, and a new internal node's left slot is pushed above it so its
					// subtree is filled first.
					Tuple<int, bool> lastNode = nodeStack.Pop();
					SetNode(lastNode.Item1, lastNode.Item2, childNo);
					if (!lastNode.Item2)
						nodeStack.Push(Tuple.Create<int, bool>(lastNode.Item1, true));
					if (!IsLeaf(childNo))
						nodeStack.Push(Tuple.Create<int, bool>(childNo, false));
				} while (nodeStack.Count > 0);
			}

			return true;
		}

		/// <summary>
		/// 固定長ビット符号用のバランストリーを生成する
		/// </summary>
		public bool LoadBalanceTree(IQBitReader reader, int dataBits)
		{
			// A 256-bit map of used values is read between FlushBits calls and handed to
			// BuildBalanceTree.
			var usedPals = new System.Collections.BitArray(MaxNum);
			reader.FlushBits();
			reader.ReadBits(usedPals, true);
			reader.FlushBits();

			if (!BuildBalanceTree(dataBits, usedPals))
				return false;

			return true;
		}

		/// <summary>
		/// Writes the format Load reads. The shape takes one bit per internal node and per leaf,
		/// rounded up to bytes; e.g. 5 leaves and 4 internal nodes give 9 bits, 2 bytes. The
		/// preorder walk sets the bit for an internal node and pushes its right child before going
		/// left, leaves the bit 0 for a leaf and pops, and the −1 sentinel, popped last, ends the
		/// loop.
		/// </summary>
		public bool Store(IQBitWriter writer)
		{
			if (LeafCount <= 0)
				return false;
			int nodeInfoSize;
			if (LeafCount <= 1)
				nodeInfoSize = 1;
			else
			{
				nodeInfoSize = (NodeCount + LeafCount + 7) / 8;
			}
			byte[] nodeInfo = new byte[nodeInfoSize];
			byte[] leafInfo = new byte[LeafCount];

			int addCount = 0;
			if (LeafCount <= 1)
			{
				leafInfo[addCount++] = (byte)(FindLeaf());
			}
			else
			{
				Stack<int> nodeStack = new Stack<int>();
				nodeStack.Push(-1);
				int node = RootNodeNo;
				int nodeInfoOfs = 0;
				do
				{
					if (IsLeaf(node))
					{
						leafInfo[addCount++] = (byte)node;
						node = nodeStack.Pop();
					}
					else
					{
						BitSet(nodeInfo, nodeInfoOfs, true);
						nodeStack.Push(GetNode(node, true));
						node = GetNode(node, false);
					}
					nodeInfoOfs++;
				} while (nodeStack.Count > 0);
			}

			writer.WriteWord((ushort)nodeInfoSize);
			writer.WriteBytes(nodeInfo);
			writer.WriteWord((ushort)LeafCount);
			writer.WriteBytes(leafInfo);

			return true;
		}

		public int CalcStoredLength()
		{
			if (LeafCount <= 0)
				return 0;
			int nodeInfoSize;
			if (LeafCount <= 1)
				nodeInfoSize = 1;
			else
			{
				nodeInfoSize = (NodeCount + LeafCount + 7) / 8;
			}

			// Two 2-byte counts plus shape and leaf bytes; e.g. the 5-leaf tree above needs 2 + 2
			// + 2 + 5 = 11.
			return (2 + nodeInfoSize + 2 + LeafCount);
		}

		#endregion

		#region ハフマンツリー構築ユーティリティ

		/// <summary>
		/// Sorts used values by falling count, then repeatedly merges the two rarest into a new
		/// node with the summed count, moving rarer entries down to reinsert it behind any of equal
		/// or higher count. The root, added first, takes the last two. E.g. A=5, B=2, C=1: B and C
		/// become node 257 with 3, the list reads A, 257, and the root gets A on the left and 257
		/// on the right.
		/// </summary>
		public bool BuildFromFrequency()
		{
			List<int> pixelList = new List<int>(256);
			for (int i = 0; i < 256; i++)
				if (Frequencies[i] > 0)
					pixelList.Add(i);

			LeafCount = pixelList.Count;
			if (LeafCount <= 0)
				return false;
			else if (LeafCount <= 1)
				SetNode(AddNode(), false, pixelList[0]);
			else
			{
				pixelList.Sort(CompareFrequency);

				int lastNodeNo = AddNode();

				for (int i = pixelList.Count; i > 2; --i)
				{
					int newNodeNo = AddNode();
					int a = pixelList[i - 2];
					int b = pixelList[i - 1];

					SetNode(newNodeNo, false, a);
					SetNode(newNodeNo, true, b);
					int newFreq = Frequencies[a] + Frequencies[b];
					Frequencies[newNodeNo] = newFreq;

					int j;
					for (j = i - 2; j > 0; j--)
					{
						int t = pixelList[j - 1];
						if (Frequencies[t] >= newFreq)
							break; // 代入せず抜ける
						pixelList[j] = t; // 代入
					}
					pixelList[j] = newNodeNo;
				}

				SetNode(lastNodeNo, false, pixelList[0]);
				SetNode(lastNodeNo, true, pixelList[1]);
				Frequencies[lastNodeNo] = Frequencies[pixelList[0]] + Frequencies[pixelList[1]];
			}
			return true;
		}

		// 出現頻度の高い順、同じ頻度なら番号の小さい順に並べる
		private int CompareFrequency(int appear1, int appear2)
		{
			if (Frequencies[appear1] > Frequencies[appear2])
				return -1;
			if (Frequencies[appear1] < Frequencies[appear2])
				return 1;
			return appear1.CompareTo(appear2);
		}

		/// <summary>
		/// Lays out the used values in ascending order from index 256, pads with 0 up to 2^dataBits
		/// entries, and stores entry i at the index whose bits are i's reversed, e.g. with 3 bits
		/// entry 1 (001) goes to 4 (100). Neighbours are then paired level by level until two
		/// remain for the root, so entry i's path from the root spells i least significant bit
		/// first.
		/// </summary>
		public bool BuildBalanceTree(int dataBits, System.Collections.BitArray usedPals)
		{
			if (usedPals.Length < MaxNum)
				return false;

			int[] pixelList = new int[512];

			int palCount = 0;
			for (int i = 0; i < MaxNum; i++)
			{
				if (usedPals[i])
				{
					pixelList[MaxNum + palCount] = i;
					palCount++;
				}
			}

			int maxCount = (1 << dataBits);
			if (palCount > maxCount)
				return false;

			LeafCount = palCount;
			for (; palCount < maxCount; ++palCount)
				pixelList[MaxNum + palCount] = 0;

			for (int i = 0; i < palCount; i++)
			{
				int tmp = 0;
				for (int bi = 0; bi < dataBits; bi++)
				{
					tmp <<= 1;
					if ((i & (1 << bi)) != 0)
						++tmp;
				}
				pixelList[tmp] = pixelList[MaxNum + i];
			}

			int nodeNo = AddNode();

			int appearCount = palCount;
			while (appearCount > 2)
			{
				int firstNextNodeNo = -1;
				int lastNextNodeNo = -2;

				for (int i = 0; i < appearCount; i += 2)
				{
					int nextNodeNo = AddNode();
					lastNextNodeNo = nextNodeNo;
					if (firstNextNodeNo < 0)
						firstNextNodeNo = nextNodeNo;
					SetNode(nextNodeNo, false, pixelList[i]);
					SetNode(nextNodeNo, true, pixelList[i + 1]);
				}

				appearCount = 0;
				// The nodes of one level are numbered consecutively, so copying the range from
				// first to last gives the next level in order.
				for (int nextNo = firstNextNodeNo; nextNo <= lastNextNodeNo; nextNo++)
					pixelList[appearCount++] = nextNo;
			}

			SetNode(nodeNo, false, pixelList[0]);
			SetNode(nodeNo, true, pixelList[1]);

			return true;
		}

		/// <summary>
		/// Walks every root-to-leaf path with an explicit stack, recording each path (false left,
		/// true right, from the root) as that leaf's pattern. var mirrors the path as an integer
		/// with the first step in bit 0; when a value sits at several leaves, as the zero padding
		/// of a balanced tree does, the path giving the smaller number is kept. With one leaf or
		/// fewer it returns at once.
		/// </summary>
		public void SetupBitPattern()
		{
			if (LeafCount <= 1)
				return;
			BitPatterns = new System.Collections.BitArray[256];

			Stack<Tuple<int, bool>> nodeStack = new Stack<Tuple<int, bool>>();
			nodeStack.Push(Tuple.Create<int, bool>(-1, true));
			int node = RootNodeNo;
			bool isRight = false;
			List<bool> bitArray = new List<bool>();
			int[] bitVar = new int[MaxNum];
			int var = 0;
			
			do
			{
				if (IsLeaf(node))
				{
					if (BitPatterns[node] == null || (var < bitVar[node]))
					{
						BitPatterns[node] = new System.Collections.BitArray(bitArray.ToArray());
						bitVar[node] = var;
					}
					// Backtracking drops the last bit and pops; an entry marked true still has its
					// right branch to take, while one marked false was already done, so popping
					// continues.
					do
					{
						if (bitArray.Count > 0)
						{
							bitArray.RemoveAt(bitArray.Count - 1);
							var &= ~(1 << bitArray.Count);
						}
						Tuple<int, bool> lastNode = nodeStack.Pop();
						node = lastNode.Item1;
						isRight = lastNode.Item2;
					} while (!isRight && (nodeStack.Count > 0)); // 左に進んでいたら右に進み直す
				}
				else if (!isRight)
				{
					bitArray.Add(false);
					nodeStack.Push(Tuple.Create<int, bool>(node, true));
					node = GetNode(node, false);
					isRight = false;
				}
				else
				{
					var |= (1 << bitArray.Count);
					bitArray.Add(true);
					nodeStack.Push(Tuple.Create<int, bool>(node, false));
					node = GetNode(node, true);
					isRight = false;
				}
			} while (nodeStack.Count > 0);
		}

		/// <summary>
		/// Total encoded size in bits, count times code length over used values; e.g. counts 5, 2
		/// and 1 with lengths 1, 2 and 2 give 11.
		/// </summary>
		public int CalcCompressLength()
		{
			if (LeafCount <= 1)
				return 0;
			int len = 0;
			for (int i = 0; i < MaxNum; i++)
			{
				if (Frequencies[i] > 0)
				{
					System.Collections.BitArray ba = BitPatterns[i];
					len += Frequencies[i] * ba.Count;
				}
			}
			return len;
		}

		#endregion

		#region デバッグ用文字列出力
		/// <summary>
		/// Renders the tree as text for debugging, one leaf on every other row and the root in the
		/// first column. A depth-first pass marks a row-by-depth grid: L at a leaf, and for each
		/// internal node a vertical connector at its depth from its left child's centre row (B) to
		/// its right child's (E), with V between and C at the midpoint, the row its parent links
		/// to.
		/// </summary>
		public string GetTreeStructure()
		{
			string retString = "";
			if (LeafCount <= 0)
			{
				retString = "Error\n";
				return retString;
			}
			if (LeafCount <= 1)
			{
				retString = String.Format("--{0}\n", FindLeaf());
				return retString;
			}
			char[,] c = new char[512, MaxNum];
			int[] cl = new int[512];
			int[] cr = new int[512];
			int[] lDat = new int[512];

			for (int i = 0; i < 512; i++)
				cl[i] = cr[i] = lDat[i] = -1;

			Stack<int> nodeStack = new Stack<int>(); // スタック (main)
			int no = RootNodeNo;
			int depth = 0;
			int maxDepth = 0;
			int l = 0;
			int lLeft = 0;
			int lRight = 0;
			nodeStack.Push(-1);

			do
			{
				if(maxDepth < depth)
					maxDepth = depth;

				if (IsLeaf(no))
				{
					// 終端
					c[l, depth] = 'L';
					lDat[l] = no;
					lLeft = lRight = l;
					no = nodeStack.Pop();
					--depth;

					l += 2;
				}
				else if(cl[no - RootNodeNo] < 0)
				{
					// 左へ
					cl[no - RootNodeNo] = 0;
					nodeStack.Push(no);
					no = GetNode(no, false);

					++depth;
				}
				else if(cr[no - RootNodeNo] < 0)
				{
					// 右へ
					cl[no - RootNodeNo] = cr[no - RootNodeNo] = (lLeft + lRight) / 2;
					nodeStack.Push(no);
					no = GetNode(no, true);

					++depth;
				}
				else
				{
					// 行き留まり
					cr[no - RootNodeNo] = (lLeft + lRight) / 2;
					lLeft = cl[no - RootNodeNo];
					lRight = cr[no - RootNodeNo];

					c[lLeft, depth] = 'B';
					c[lRight, depth] = 'E';

					for (int i = lLeft + 1; i < lRight; ++i)
						c[i, depth] = 'V';

					c[(lLeft + lRight) / 2, depth] = 'C';

					no = nodeStack.Pop();
					--depth;
				}
			} while (nodeStack.Count > 0);

			for (int i = 0; i < l-1; ++i)
			{
				string ls = "";
				int wblk = 0;
				for (depth = 0; depth <= maxDepth; ++depth)
				{
					char t = c[i, depth];
					switch (t)
					{
						case 'B':
						case 'C':
						case 'E':
						case 'V':
							// Blanks are held back and written only before a mark, so rows get no
							// trailing spaces; C and V take 3 columns and add 2 pending blanks to
							// keep the 5-column grid.
							for (; wblk >= 5; wblk -= 5)
								ls += "     ";

							for (; wblk > 0; wblk--)
								ls += " ";

							switch (t)
							{
								case 'B':
								case 'E':
									ls += "  +--";
									break;
								case 'C':
									ls += "--+";
									wblk += 2;
									break;
								case 'V':
									ls += "  |";
									wblk += 2;
									break;
							}
							break;
						case 'L':
							ls += String.Format("{0}", lDat[i]);
							depth = maxDepth;
							break;
						default:
							wblk += 5;
							break;
					}
				}
				retString += ls + "\n";
			}
			return retString;
		}
		#endregion

		#region デコードエンコードユーティリティ

		/// <summary>
		/// 実際にエンコードを行う
		/// </summary>
		public void EncodeByte(IQBitWriter writer, int bt)
		{
			// Writes the path bits from SetupBitPattern; bt must be a value that received a
			// pattern.
			writer.WriteBits(BitPatterns[bt]);
		}

		/// <summary>
		/// 実際にデコードを行う
		/// </summary>
		/// <param name="forceRead">true の場合は葉に当たらない場合は戻らず、
		///                         その先の情報をビットを使う。
		///                         false の場合は使わず、 -1 を返す。</param>
		/// <returns>デコード成功時の符号値</returns>
		public int DecodeByte(IQBitReader reader, bool forceRead = true)
		{
			// Follows the tree from the root one bit per step until a leaf, whose number is the
			// decoded value; with forceRead false the first bit is read through ReadBits, and a
			// result below 1 returns −1 before any node is followed.
			int no = RootNodeNo;
			if (!forceRead)
			{
				var tmpbits = new System.Collections.BitArray(1);
				if (reader.ReadBits(tmpbits, false) < 1)
					return -1;
				no = GetNode(no, tmpbits[0]);
			}
			while (!IsLeaf(no))
			{
				bool nextBit = reader.ReadBit();
				no = GetNode(no, nextBit);
			}
			return no;
		}

		#endregion
	}
}
