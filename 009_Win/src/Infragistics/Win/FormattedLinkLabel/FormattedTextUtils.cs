/*
 * Static helpers for the formatted link label. They pick minima and maxima over elements and ints,
 * test rectangle containment, resolve URIs, load images with an optional cache, turn plain text
 * into nodes, shade colors, and enumerate filtered items or element trees lazily. Filtering
 * composes IMeetsCriteria predicates (type test, complement, AND/OR chain, single-item exclusion)
 * inside MeetsCriteriaEnumerable, which tests each item only as it is enumerated. Image loading
 * resolves a string to a Uri with CreateURI, consults the ImageCache, and on a miss reads the
 * whole source into memory before decoding. ParseTreeMinimizer rewrites a parse tree bottom-up,
 * repeating fixed phases per node until none changes it, and reports whether anything changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region FormattedTextUtils

	internal class FormattedTextUtils
	{
		#region GetMin, GetMax, GetMinMax

		internal static UIElement GetMinimum(IEnumerable<UIElement> items, IComparer<UIElement> comparer)
		{
			return GetMinMax(items, comparer, true);
		}

		internal static UIElement GetMaximum(IEnumerable<UIElement> items, IComparer<UIElement> comparer)
		{
			return GetMinMax(items, comparer, false);
		}

		/// <summary>
		/// Single pass over items: the first item seeds the result, and a later item replaces it
		/// only when strictly smaller (min) or strictly larger (max) by the comparer. On ties the
		/// earliest item wins. An empty sequence yields null.
		/// </summary>
		internal static UIElement GetMinMax(IEnumerable<UIElement> items, IComparer<UIElement> comparer, bool min)
		{
			UIElement bestState = null;
			bool firstUse = true;

			foreach (UIElement item in items)
			{
				if (firstUse)
				{
					firstUse = false;
					bestState = item;
				}
				else
				{
					int compareValue = comparer.Compare(item, bestState);

					// compareValue compares the new item against the current best, so a negative
					// value means the item sorts before it.
					if ((min) ? (compareValue < 0) : (compareValue > 0))
						bestState = item;
				}
			}

			return bestState;
		}

		/// <summary>
		/// Returns defMinMaxVal only for an empty array; otherwise the extreme value. For example
		/// {4, 1, 7} gives 1 with min and 7 with max.
		/// </summary>
		internal static int GetMinMax(int[] arr, bool min, int defMinMaxVal)
		{
			if (arr.Length == 0)
				return defMinMaxVal;

			int best = arr[0];

			for (int i = 1; i < arr.Length; i++)
			{
				int t = arr[i];

				if ((min) ? (t < best) : (t > best))
					best = t;
			}

			return best;
		}

		#endregion

		#region GetFirstItem, GetFirstAndOnlyFirstItem

		/// <summary>
		/// Returns the first item of the sequence, or default(T) (null for reference types) when it
		/// is empty. Only one item is pulled from the enumerator.
		/// </summary>
		internal static T GetFirstItem<T>(IEnumerable<T> e)
		{
			foreach (T item in e)
				return item;

			return default(T);
		}

		/// <summary>
		/// Returns the item of a one-item sequence, null for an empty sequence, and null as soon as
		/// a second item follows a non-null first one.
		/// </summary>
		internal static object GetFirstAndOnlyFirstItem(System.Collections.IEnumerable e)
		{
			object firstItem = null;

			foreach (object item in e)
			{
				if (null == firstItem)
					firstItem = item;
				else
					return null;
			}

			// it is possible that we get here, which means that we have enumerated all items. 
			// and firstItem may be null.
			return firstItem;
		}

		#endregion

		#region ContainsHorizontally, ContainsVertically, IntersectsVertically

		/// <summary>
		/// True when b's horizontal extent lies within a's, edges included. Vertical positions are
		/// ignored.
		/// </summary>
		internal static bool ContainsHorizontally(Rectangle a, Rectangle b)
		{
			return (a.Left <= b.Left) && (a.Right >= b.Right);
		}

		internal static bool ContainsVertically(Rectangle a, Rectangle b)
		{
			return (a.Top <= b.Top) && (a.Bottom >= b.Bottom);
		}

		/// <summary>
		/// Compares only the Y extents by building (start, length) ranges from Y and Height and
		/// delegating to Range.IntersectsWith.
		/// </summary>
		internal static bool IntersectsVertically(Rectangle a, Rectangle b)
		{
			FormattedTextEditInfo.Range rangeA = new FormattedTextEditInfo.Range(a.Y, a.Height);
			FormattedTextEditInfo.Range rangeB = new FormattedTextEditInfo.Range(b.Y, b.Height);
			return rangeA.IntersectsWith(rangeB);
		}

		/// <summary>
		/// Half-open test: a point on a.Y counts as inside, a point on a.Bottom does not. For Y =
		/// 10 and Height = 5, p.Y values 10 through 14 match.
		/// </summary>
		internal static bool IntersectsVertically(Rectangle a, Point p)
		{
			return (p.Y >= a.Y) && (p.Y < a.Bottom);
		}

		#endregion

		#region CreateURI

		/// <summary>
		/// Wraps Uri construction so callers get null plus the caught exception instead of a throw.
		/// error is null on success.
		/// </summary>
		internal static Uri CreateURI(string url, out Exception error)
		{
			error = null;
			try
			{
				return new Uri(url);
			}
			catch (Exception e)
			{
				error = e;
				return null;
			}
		}

		/// <summary>
		/// Resolves url relative to uriBase using the Uri(Uri, string) constructor. An absolute url
		/// replaces the base entirely.
		/// </summary>
		internal static Uri CreateURI(out Exception error, Uri uriBase, string url)
		{
			error = null;
			try
			{
				return new Uri(uriBase, url);
			}
			catch (Exception e)
			{
				error = e;
				return null;
			}
		}

		/// <summary>
		/// An empty or null baseURL first lets an absolute url stand alone. If url is not absolute,
		/// the current directory becomes the base. Any exception from the outer steps is returned
		/// through error together with null.
		/// </summary>
		internal static Uri CreateURI(string baseURL, string url, out Exception error)
		{
			error = null;
			try
			{
				if (null == baseURL || 0 == baseURL.Length)
				{
					try
					{
						// try to see if URL itself is absolute.
						return new Uri(url);
					}
					catch
					{
						// if it is not, then try to make it absolute.
						baseURL = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar;
					}
				}

				Uri u = new Uri(baseURL);

				// error is reassigned here, so the result reflects only the final relative
				// resolution.
				return FormattedTextUtils.CreateURI(out error, u, url);
			}
			catch (Exception e)
			{
				error = e;
				return null;
			}
		}

		#endregion

		#region ImageFromURI

		/// <summary>
		/// Resolves imageURI against the owner's BaseURL and loads it through the owner's
		/// ImageCache. If resolution fails, the resolution exception stays in error and null is
		/// returned.
		/// </summary>
		internal static Image ImageFromURI(IFormattedLinkLabelOwner owner, string imageURI, out Exception error)
		{
			Uri imgURI = FormattedTextUtils.CreateURI(owner.BaseURL, imageURI, out error);

			if ((Uri)null != imgURI)
				return ImageFromURI(imgURI, out error, owner.ImageCache);

			return null;
		}

		/// <summary>
		/// Reads the stream to its end in 1024-byte chunks, then concatenates them. For example, a
		/// 2500-byte stream gives chunks of 1024, 1024 and 452 bytes, copied at offsets 0, 1024 and
		/// 2048 into one 2500-byte array.
		/// </summary>
		private static byte[] ReadStream(System.IO.Stream stream)
		{
			List<byte[]> streamBytes = new List<byte[]>();
			int totalBytesRead = 0;

			// Convert the stream to a byte[].
			int bytesRead;
			// Read may return fewer bytes than requested before the end, so the loop stops only
			// when Read returns 0.
			do
			{
				byte[] bytesReadBuffer = new byte[1024];
				bytesRead = stream.Read(bytesReadBuffer, 0, 1024);

				if (bytesRead > 0)
				{
					// We read less than the size of the buffer, so copy the valid parts
					// into a new byte[] with the right size.
					if (bytesRead < 1024)
					{
						byte[] realBytesReadBuffer = new byte[bytesRead];
						Array.Copy(bytesReadBuffer, 0, realBytesReadBuffer, 0, bytesRead);
						bytesReadBuffer = realBytesReadBuffer;
					}

					totalBytesRead += bytesRead;
					streamBytes.Add(bytesReadBuffer);
				}
			} while (bytesRead > 0);

			// The final array is sized from the running total so no slack bytes remain from the
			// last short chunk.
			byte[] bytes = new byte[totalBytesRead];
			int copyOffset = 0;
			foreach (byte[] bytesReadBuffer in streamBytes)
			{
				Array.Copy(bytesReadBuffer, 0, bytes, copyOffset, bytesReadBuffer.Length);
				copyOffset += bytesReadBuffer.Length;
			}

			return bytes;
		}

		/// <summary>
		/// Opens file URIs directly from their local path and everything else through WebClient,
		/// then decodes from an in-memory copy. Any failure leaves img null and the exception in
		/// error. The source stream and WebClient are always released in finally.
		/// </summary>
		internal static Image ImageFromURI(Uri imageURI, out Exception error)
		{
			error = null;
			Image img = null;
			System.Net.WebClient wc = null;
			System.IO.Stream stream = null;

			try
			{
				if (imageURI.IsFile)
				{
					stream = new System.IO.FileStream(imageURI.LocalPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				}
				else
				{
					wc = new System.Net.WebClient();
					stream = wc.OpenRead(imageURI.ToString());
				}

				if (stream != null)
				{
					// Image.FromStream() will fail if the stream does not support seek. We need to convert it to a seekable stream.
					byte[] streamBytes = ReadStream(stream);
					// The MemoryStream is left open because GDI+ images created with
					// Image.FromStream need their stream for the image's lifetime.
					System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(streamBytes);
					img = Image.FromStream(memoryStream);
				}
			}
			catch (Exception e)
			{
				error = e;
			}
			finally
			{
				if (stream != null)
					stream.Close();

				if (wc != null)
					((IDisposable)wc).Dispose();
			}

			return img;
		}

		#endregion

		#region ImageFromURI

		/// <summary>
		/// Treats imageURI as absolute or relative to the current directory, since no base URL is
		/// passed to CreateURI.
		/// </summary>
		internal static Image ImageFromURI(string imageURI, out Exception error, ImageCache imageCache)
		{
			Uri imgURI = FormattedTextUtils.CreateURI(null, imageURI, out error);

			if ((Uri)null != imgURI)
				return ImageFromURI(imgURI, out error, imageCache);

			return null;
		}

		/// <summary>
		/// A cache hit returns the stored image without touching error. On a miss the image is
		/// loaded and the result is stored under the Uri even when loading failed and img is null.
		/// With no cache, every call loads afresh.
		/// </summary>
		internal static Image ImageFromURI(Uri imageURI, out Exception error, ImageCache imageCache)
		{
			error = null;
			Image img;

			if (null == imageCache || !imageCache.GetCachedImage(imageURI, out img))
			{
				img = ImageFromURI(imageURI, out error);

				if (null != imageCache)
					imageCache.CacheImage(imageURI, img);
			}

			return img;
		}

		#endregion

		#region UnionElemRects

		/// <summary>
		/// Returns the bounding rectangle of all element rects, or Rectangle.Empty for no elements.
		/// </summary>
		internal static Rectangle UnionElemRects(IEnumerable<UIElement> elems)
		{
			Rectangle all = Rectangle.Empty;
			bool first = true;
			foreach (UIElement e in elems)
			{
				// The first rect is taken as is rather than unioned with Empty, because a union
				// with an empty rectangle at the origin would stretch the bounds out to (0, 0).
				all = first ? e.Rect : Rectangle.Union(all, e.Rect);
				first = false;
			}
			return all;
		}

		#endregion

		#region IsObjectOfType

		/// <summary>
		/// A null object never matches. Otherwise the runtime type is checked, so a derived
		/// instance matches its base type.
		/// </summary>
		internal static bool IsObjectOfType(object obj, Type type)
		{
			if (null != obj)
				return FormattedTextUtils.IsObjectOfType(obj.GetType(), type);
			else
				return false;
		}

		internal static bool IsObjectOfType(Type objectType, Type typeToCheck)
		{
			// IsAssignableFrom also accepts base classes and implemented interfaces of objectType.
			return typeToCheck == objectType || typeToCheck.IsAssignableFrom(objectType);
		}

		#endregion

		#region ParseToNode

		internal static NodeBase ParseToNode(string formattedText)
		{
			Exception error;
			return ParseToNode(formattedText, out error);
		}

		/// <summary>
		/// Parses formatted text and unwraps the root. For no children or one child it returns
		/// FirstChildNode, which is null when there are no children. For several children it
		/// returns a new NodeSpan holding them. Parse errors yield null and are reported through
		/// error.
		/// </summary>
		internal static NodeBase ParseToNode(string formattedText, out Exception error)
		{
			ParsedFormattedTextValue parsedValue = ParsedFormattedTextValue.ParseFormattedText(formattedText, out error);

			if (null != error || null == parsedValue)
				return null;

			NodeBase rootNode = parsedValue.RootNode;

			if (!rootNode.HasChildNodes || rootNode.HasSingleChild)
				return rootNode.FirstChildNode;

			// Children are copied into a list first so the root's ChildNodes is not being
			// enumerated while each node is added to the span.
			List<NodeBase> childNodes = new List<NodeBase>();

			foreach (NodeBase childNode in rootNode.ChildNodes)
				childNodes.Add(childNode);

			NodeSpan span = new NodeSpan();

			foreach (NodeBase childNode in childNodes)
				span.AddChildNode(childNode);

			return span;
		}

		#endregion

		#region NullPoint

		/// <summary>
		/// Sentinel point with both coordinates at int.MinValue, used in place of a nullable Point.
		/// A new instance is returned on each access.
		/// </summary>
		internal static Point NullPoint
		{
			get { return new Point(int.MinValue, int.MinValue); }
		}

		#endregion

		#region Initialize

		internal static void Initialize(int[] arr, int val)
		{
			for (int i = 0; i < arr.Length; i++)
				arr[i] = val;
		}

		#endregion

		#region CreateNodesForTextList

		/// <summary>
		/// Converts plain text into nodes. Newline tokens become NodeBreakLine, leading and
		/// trailing spaces and runs of consecutive spaces become NodeEditSpace counts, and the rest
		/// becomes NodeText. When createOnlyIfMultiple is set and the text has no edge spaces and
		/// no multiple-space split, null is returned so the caller can keep the text as is.
		/// </summary>
		internal static List<NodeBase> CreateNodesForTextList(string text, bool createOnlyIfMultiple)
		{
			List<NodeBase> nodes;

			if (null != text)
			{
				// Each piece returned by SplitString is either a newline token or a line segment.
				// Segments recurse with createOnlyIfMultiple false, so they always produce a node
				// list.
				string[] lines = Parser.SplitString(text, Parser.NEW_LINE);

				if (null != lines && lines.Length > 0)
				{
					nodes = new List<NodeBase>();

					for (int i = 0; i < lines.Length; i++)
					{
						if (lines[i] == Parser.NEW_LINE)
							nodes.Add(new NodeBreakLine());
						else
							nodes.AddRange(CreateNodesForTextList(lines[i], false));
					}

					return nodes;
				}
			}

			string leadingSpaces, trailingSpaces;
			// Leading and trailing whitespace are stripped here and returned separately, so they
			// can be kept as edit-space nodes rather than lost. For example, two leading spaces
			// become NodeEditSpace(2) at the start of the list.
			text = Parser.TrimStringHelper(text, out leadingSpaces, out trailingSpaces);

			string[] parts = (null == text) ? null : Parser.SplitAtMultipleConsecutiveSpaces(text);

			if (createOnlyIfMultiple && null == leadingSpaces && null == trailingSpaces && null == parts)
				return null;

			nodes = new List<NodeBase>();

			if (null != leadingSpaces && leadingSpaces.Length > 0)
				nodes.Add(new NodeEditSpace(leadingSpaces.Length));

			if (null != parts && parts.Length > 0)
			{
				for (int i = 0; i < parts.Length; i++)
				{
					string part = parts[i];
					NodeText node;

					// Only the first character is checked: a part beginning with whitespace is
					// treated as a whole run of spaces, and its length becomes the space count.
					if (Parser.IsWhiteSpace(part, 0))
						node = new NodeEditSpace(part.Length);
					else
						node = new NodeText(part);

					nodes.Add(node);
				}
			}
			else if (null != text && text.Length > 0)
			{
				nodes.Add(new NodeText(text));
			}

			if (null != trailingSpaces && trailingSpaces.Length > 0)
				nodes.Add(new NodeEditSpace(trailingSpaces.Length));

			return nodes;
		}

		#endregion

		#region GetSpellCheckerTarget

		internal static object GetSpellCheckerTarget(FormattedTextEditInfo editInfo)
		{
			return editInfo.Editor;
		}

		#endregion

		#region GetShadeHelper

		/// <summary>
		/// Scales brightness by shadeBy relative to itself, clamped to [0, 1]. For example,
		/// brightness 0.5 darkened by 0.2 becomes 0.4. When clamping leaves brightness unchanged,
		/// it retries in the opposite direction with half the factor. Brightness 1.0 lightened by
		/// 0.2 clamps back to 1.0 and so returns the color darkened by 0.1, that is brightness 0.9.
		/// </summary>
		internal static Color GetShadeHelper(Color baseColor, float shadeBy, bool darken)
		{
			float brightness = baseColor.GetBrightness();
			int direction = darken ? -1 : 1;
			float newBrightness = Math.Max(0f, Math.Min(1f, brightness + direction * brightness * shadeBy));

			if (newBrightness == brightness)
			{
				// can't go further in this direction, so try the other one.
				if (0f != shadeBy)
					return GetShadeHelper(baseColor, shadeBy / 2f, !darken);

				return baseColor;
			}

			return Infragistics.Shared.XPItemColor.ColorFromHLS(baseColor.GetHue(), newBrightness, baseColor.GetSaturation());
		}

		#endregion

		#region FilterIn, FilterOut

		/// <summary>
		/// Returns a lazy view: criteria are evaluated during each enumeration, so items added to
		/// the source later are included.
		/// </summary>
		internal static IEnumerable<T> FilterIn<T>(IEnumerable<T> items, IMeetsCriteria<T> criteria)
		{
			return new MeetsCriteriaEnumerable<T>(items, criteria);
		}

		/// <summary>
		/// Same lazy view with the criteria negated, keeping only the items that fail it.
		/// </summary>
		internal static IEnumerable<T> FilterOut<T>(IEnumerable<T> items, IMeetsCriteria<T> criteria)
		{
			return new MeetsCriteriaEnumerable<T>(items, new MeetsCriteriaComplement<T>(criteria));
		}

		#endregion

		#region MeetsCriteria

		/// <summary>
		/// Accepts items whose runtime type is the given type or assignable to it. Null items are
		/// rejected.
		/// </summary>
		internal class MeetsCriteria_Type<T> : IMeetsCriteria<T>
		{
			private Type type;

			internal MeetsCriteria_Type(Type type)
			{
				this.type = type;
			}

			public bool MeetsCriteria(T item)
			{
				return FormattedTextUtils.IsObjectOfType(item, this.type);
			}
		}

		#endregion

		#region MeetsCriteriaComplement

		internal class MeetsCriteriaComplement<T> : IMeetsCriteria<T>
		{
			private IMeetsCriteria<T> i;
			internal MeetsCriteriaComplement(IMeetsCriteria<T> i)
			{
				this.i = i;
			}

			public bool MeetsCriteria(T item)
			{
				return !i.MeetsCriteria(item);
			}
		}
		#endregion

		#region MeetsCriteriaChain

		/// <summary>
		/// Combines several criteria. With OR, the first passing criterion returns true. With AND,
		/// the first failing one returns false. Later criteria are not evaluated after that.
		/// </summary>
		internal class MeetsCriteriaChain<T> : IMeetsCriteria<T>
		{
			IMeetsCriteria<T>[] arr;
			bool combineUsingOr;

			internal MeetsCriteriaChain(IMeetsCriteria<T>[] arr, bool combineUsingOr)
			{
				this.arr = arr;
				this.combineUsingOr = combineUsingOr;
			}

			internal MeetsCriteriaChain(IMeetsCriteria<T> criteria1, IMeetsCriteria<T> criteria2, bool combineUsingOr)
				: this(new IMeetsCriteria<T>[] { criteria1, criteria2 }, combineUsingOr)
			{
			}

			public bool MeetsCriteria(T item)
			{
				for (int i = 0; i < arr.Length; i++)
				{
					bool ok = arr[i].MeetsCriteria(item);

					if (this.combineUsingOr)
					{
						// OR. non ok's are fine.
						if (ok)
							return true;
					}
					else
					{
						// AND. ALL need to be ok's.
						if (!ok)
							return false;
					}
				}

				// Reached only when no criterion short-circuited. OR then means none passed
				// (false), and AND means all passed (true). An empty array therefore gives false
				// for OR and true for AND.
				return !this.combineUsingOr;
			}
		}

		#endregion

		#region MeetsCriteriaExcludeSingleItem

		/// <summary>
		/// Rejects exactly one instance by reference identity, so an equal but distinct object
		/// still passes.
		/// </summary>
		internal class MeetsCriteriaExcludeSingleItem<T> : IMeetsCriteria<T>
			where T : class
		{
			private T item;
			internal MeetsCriteriaExcludeSingleItem(T item)
			{
				this.item = item;
			}

			public bool MeetsCriteria(T o)
			{
				return (!object.ReferenceEquals(this.item, o));
			}
		}

		#endregion

		#region MeetsCriteria_Enumerable, MeetsCriteria_Enumerator, FilterInEnumerable, FilterInEnumerator

		internal class MeetsCriteriaEnumerator<T> : IEnumerator<T>
		{
			private IEnumerator<T> enumerator;
			private IMeetsCriteria<T> meetsCriteriaCallback;
			private T currentItem;

			internal MeetsCriteriaEnumerator(IEnumerator<T> enumerator, IMeetsCriteria<T> meetsCriteriaCallback)
			{
				this.enumerator = enumerator;
				this.meetsCriteriaCallback = meetsCriteriaCallback;
			}

			public void Reset()
			{
				this.enumerator.Reset();

				this.currentItem = default(T);
			}

			/// <summary>
			/// Advances the inner enumerator until an item passes the criteria or the source is
			/// exhausted. currentItem is left on the last inspected item even when false is
			/// returned.
			/// </summary>
			public bool MoveNext()
			{
				do
				{
					if (!enumerator.MoveNext())
						return false;

					this.currentItem = enumerator.Current;
				}
				while (!this.meetsCriteriaCallback.MeetsCriteria(this.currentItem));

				return true;
			}

			T IEnumerator<T>.Current
			{
				get { return this.currentItem; }
			}

			void IDisposable.Dispose()
			{
				this.enumerator.Dispose();
			}

			object System.Collections.IEnumerator.Current
			{
				get { return ((IEnumerator<T>)this).Current; }
			}
		}

		internal class MeetsCriteriaEnumerable<T> : IEnumerable<T>
		{
			private IEnumerable<T> e;
			private IMeetsCriteria<T> i;

			internal MeetsCriteriaEnumerable(IEnumerable<T> e, IMeetsCriteria<T> i)
			{
				this.e = e;
				this.i = i;
			}

			internal MeetsCriteriaEnumerable(IEnumerable<T> e, IMeetsCriteria<T>[] criteria, bool combineUsingOr)
				: this(e, new MeetsCriteriaChain<T>(criteria, combineUsingOr))
			{
			}

			IEnumerator<T> IEnumerable<T>.GetEnumerator()
			{
				return new MeetsCriteriaEnumerator<T>(this.e.GetEnumerator(), this.i);
			}

			// IEnumerable members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<T>)this).GetEnumerator();
			}
		}

		#endregion

		#region TrivialDescendantEnumerable and TrivialDescendantEnumerator

		/// <summary>
		/// Enumerates an element and all its descendants in pre-order: the element first, then each
		/// child, each child immediately followed by its own descendants.
		/// </summary>
		internal class TrivialDescendantEnumerable : IEnumerable<UIElement>
		{
			private UIElement elem;

			internal TrivialDescendantEnumerable(UIElement elem)
			{
				this.elem = elem;
			}

			IEnumerator<UIElement> IEnumerable<UIElement>.GetEnumerator()
			{
				return new TrivialDescendantEnumerator(this.elem);
			}

			// IEnumerable members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<UIElement>)this).GetEnumerator();
			}

			#region TrivialDescendantEnumerator

			private class TrivialDescendantEnumerator : IEnumerator<UIElement>
			{
				#region member variables

				private UIElement elem;

				#endregion member variables

				#region constructors and reset

				internal TrivialDescendantEnumerator(UIElement elem)
				{
					this.elem = elem;
					// Reset puts the enumerator before the element itself, so the first MoveNext
					// yields elem.
					this.Reset();
				}

				public void Reset()
				{
					this.index = PRE_FIRST_ELEM_INDEX;
					this.childElems = null;
					this.childEnumerator = null;
					this.current = null;
				}

				#endregion constructors and reset

				#region enumerator members and the magic

				int index;
				UIElementsCollection childElems;
				IEnumerator<UIElement> childEnumerator;
				UIElement current;

				private const int PRE_FIRST_ELEM_INDEX = -1;
				private const int FIRST_ELEM_INDEX = 0;

				/// <summary>
				/// State machine. Index -1 means the root has not been yielded yet. While
				/// childEnumerator is set, it is drained before the next child is taken. Each child
				/// with children of its own gets a nested enumerator, which yields that child first
				/// and then its subtree.
				/// </summary>
				public bool MoveNext()
				{
					this.current = null;

					if (null != this.childEnumerator)
					{
						if (this.childEnumerator.MoveNext())
						{
							this.current = this.childEnumerator.Current;
							return true;
						}
						else
						{
							this.childEnumerator = null;
						}
					}

					if (-1 != this.index)
					{
						if (null != this.childElems && this.index < this.childElems.Count)
						{
							UIElement e = this.childElems[this.index++];

							if (e.HasChildElements)
							{
								this.childEnumerator = new TrivialDescendantEnumerator(e);
								// The recursive call makes the nested enumerator yield the child
								// itself before its descendants.
								return this.MoveNext();
							}
							else
							{
								this.current = e;
							}
						}
					}
					else
					{
						// The first call yields the root and captures its children. A leaf root
						// leaves childElems null, so the next call ends the enumeration.
						this.index = FIRST_ELEM_INDEX;
						this.childElems = this.elem.HasChildElements ? this.elem.ChildElements : null;
						this.current = this.elem;
					}

					// current stays null once all children are used, which signals the end.
					return (null != this.current);
				}

				UIElement IEnumerator<UIElement>.Current
				{
					get { return this.current; }
				}

				void IDisposable.Dispose()
				{
				}

				object System.Collections.IEnumerator.Current
				{
					get { return ((IEnumerator<UIElement>)this).Current; }
				}

				#endregion enumerator members and the magic
			}

			#endregion TrivialDescendantEnumerator
		}

		#endregion

		#region CachedElementIterator

		/// <summary>
		/// Yields the elements of a node's non-null cached line items in list order, then recurses
		/// depth-first into each child node.
		/// </summary>
		internal class CachedElementIterator : IEnumerable<UIElement>
		{
			private NodeBase node;

			internal CachedElementIterator(NodeBase node)
			{
				this.node = node;
			}

			IEnumerator<UIElement> IEnumerable<UIElement>.GetEnumerator()
			{
				for (int i = 0; i < this.node.CachedLineItems.Count; i++)
				{
					LineItem li = this.node.CachedLineItems[i];
					if (null != li)
						if (null != li.Elem)
							yield return li.Elem;
				}

				foreach (NodeBase childNode in this.node.ChildNodes)
					using (IEnumerator<UIElement> enumerator = ((IEnumerable<UIElement>)new CachedElementIterator(childNode)).GetEnumerator())
						while (enumerator.MoveNext())
							yield return enumerator.Current;
			}

			// IEnumerable members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<UIElement>)this).GetEnumerator();
			}
		}

		#endregion

		#region ParseTreeMinimizer

		/// <summary>
		/// Rewrites a parse tree into an equivalent smaller one by dropping no-op nodes and merging
		/// redundant formatting and text nodes. Instances are created only inside
		/// MinimizeParseTree, and treeChanged accumulates across one run.
		/// </summary>
		internal class ParseTreeMinimizer
		{
			#region Constructor

			private ParseTreeMinimizer() { }

			#endregion Constructor

			#region RemoveNode

			private bool treeChanged;

			private void RemoveNode(NodeBase n)
			{
				n.RemoveSelf();
				this.treeChanged = true;
			}

			#endregion RemoveNode

			#region MinimizeParseTree

			/// <summary>
			/// Minimizes the children of n, but never n itself, and returns true if any node was
			/// removed.
			/// </summary>
			internal static bool MinimizeParseTree(NodeBase n)
			{
				ParseTreeMinimizer instance = new ParseTreeMinimizer();

				instance.MinimizeChildren(n);

				return instance.treeChanged;
			}

			#endregion MinimizeParseTree

			#region MinimizeChildren, Minimize

			/// <summary>
			/// Walks the children of n, minimizing each. When the inspected node removes itself,
			/// the walk restarts from the previous sibling's successor, or from the first child if
			/// there was none, so it does not follow a detached node's links.
			/// </summary>
			private void MinimizeChildren(NodeBase n)
			{
				NodeBase b = null, nextInspection;

				for (NodeBase inspection = n.FirstChildNode; null != inspection; inspection = nextInspection)
				{
					bool removedInspection = Minimize(inspection);

					nextInspection = removedInspection ?
						((null == b) ? n.FirstChildNode : b.NextSiblingNode) :
						inspection.NextSiblingNode;

					b = inspection;
				}
			}

			/// <summary>
			/// Children are minimized first, so merges at this level see already reduced subtrees.
			/// The phases then run in a fixed order, and no-op removal runs both first and last to
			/// catch nodes emptied by the merges. Once a phase flags n for removal, later phases
			/// are skipped. If any phase changed the children, they are minimized again.
			/// </summary>
			private bool Minimize(NodeBase n)
			{
				this.MinimizeChildren(n);

				bool removeNode = false;
				bool minimizableChildren = false;

				if (!removeNode && this.MinimizeLoop(n, Phase.RemoveNOOPNodes, ref removeNode))
					minimizableChildren = true;

				// merge sibling formatting nodes
				if (!removeNode && this.MinimizeLoop(n, Phase.MergeSiblingFormattingNodes, ref removeNode))
					minimizableChildren = true;

				// merge formatting node with single child
				if (!removeNode && this.MinimizeLoop(n, Phase.MergeFormattingNodesWithChild, ref removeNode))
					minimizableChildren = true;

				// merge sibling text nodes
				if (!removeNode && this.MinimizeLoop(n, Phase.MergeSiblingTextNodes, ref removeNode))
					minimizableChildren = true;

				if (!removeNode && this.MinimizeLoop(n, Phase.RemoveNOOPNodes, ref removeNode))
					minimizableChildren = true;

				if (removeNode)
					this.RemoveNode(n);
				else
					if (minimizableChildren)
						this.MinimizeChildren(n);

				return removeNode;
			}

			#endregion MinimizeChildren, Minimize

			#region MinimizeLoop

			/// <summary>
			/// Repeats one phase while it keeps reporting changes, because each merge can expose
			/// another. For example, text "foo", a one-space edit node and text "bar" first become
			/// "foo " and "bar", then "foo bar". The loop stops early when the phase flags n for
			/// removal.
			/// </summary>
			private bool MinimizeLoop(NodeBase n, Phase phase, ref bool removeNode)
			{
				bool changed = false;

				while (this.Minimize(n, phase, ref removeNode))
				{
					changed = true;

					if (removeNode)
						break;
				}

				return changed;
			}

			#endregion MinimizeLoop

			#region Phase

			private enum Phase : int
			{
				MergeFormattingNodesWithChild = 0,
				MergeSiblingFormattingNodes = 1,
				MergeSiblingTextNodes = 2,
				RemoveNOOPNodes = 3,
			}

			#endregion Phase

			/// <summary>
			/// Applies one phase to n and its next sibling. It returns true when the children of n
			/// or its parent changed and should be re-minimized, and sets removeNode when n itself
			/// should go.
			/// </summary>
			private bool Minimize(NodeBase n, Phase phase, ref bool removeNode)
			{
				bool minimizableChildren = false;

				NodeBase parent = n.Parent;
				NodeBase nextSibling = n.NextSiblingNode;

				switch (phase)
				{
					#region MergeFormattingNodesWithChild

					case Phase.MergeFormattingNodesWithChild:
						{
							// Only a formatting node whose single child is also a formatting node
							// qualifies.
							if (!n.IsFormattingNode || !n.HasSingleChild || !n.FirstChildNode.IsFormattingNode)
								break;

							{
								NodeBase child = n.FirstChildNode;

								if (child is NodeSpan)
								{
									// With a span child, n's span-equivalent style is merged into
									// the child's style through StyleInfo.MergeStyles. n is then
									// flagged for removal, provided it has a span equivalent.
									StyleInfo equiv = GetSpanEquivalentHelper(n);

									if (null != equiv)
									{
										StyleInfo.MergeStyles(child.Style, equiv);
										removeNode = true;
									}
									break;
								}

								if (n is NodeSpan)
								{
									// With n a span and a non-span formatting child, the child's
									// span-equivalent style is merged with n's style, n takes the
									// result, and the child is removed.
									StyleInfo equiv = GetSpanEquivalentHelper(child);

									if (null != equiv)
									{
										StyleInfo.MergeStyles(equiv, n.Style);
										n.Style = equiv;
										this.RemoveNode(child);
										minimizableChildren = true;
									}
									break;
								}
							}
						}
						break;

					#endregion MergeFormattingNodesWithChild

					#region MergeSiblingFormattingNodes

					case Phase.MergeSiblingFormattingNodes:
						{

							if (null == nextSibling || !n.IsFormattingNode || !nextSibling.IsFormattingNode)
								break;

							bool mergeStyles = false;

							{
								// Siblings merge only when both have span-equivalent styles and
								// those are equal. The second lookup is skipped when the first is
								// null.
								StyleInfo aStyle = GetSpanEquivalentHelper(n);
								StyleInfo bStyle = (null == aStyle) ? null : GetSpanEquivalentHelper(nextSibling);

								if (null != aStyle && null != bStyle)
									mergeStyles = StyleInfo.Equals(aStyle, bStyle);
							}

							if (mergeStyles)
							{
								// The two nodes' children are combined through MoveChildren before
								// the sibling is removed. Children are re-minimized because new
								// neighbors may now merge.
								NodeBase.MoveChildren(n, nextSibling);
								RemoveNode(nextSibling);
								minimizableChildren = true;
								break;
							}
						}
						break;

					#endregion MergeSiblingFormattingNodes
					
					#region MergeSiblingTextNodes

					case Phase.MergeSiblingTextNodes:
						{
							if (!(n is NodeText && nextSibling is NodeText))
								break;

							// Exact runtime types are compared, so a subclass of NodeText is never
							// merged as plain text.
							Type t1 = n.GetType(), t2 = nextSibling.GetType();


							if (typeof(NodeText) == t1 && typeof(NodeText) == t2)
							{
								NodeText parsedNode1 = n as NodeText, parsedNode2 = nextSibling as NodeText;
								// Two plain text nodes join through Parser.Join into the first,
								// and the second is removed.
								parsedNode1.Text = Parser.Join(parsedNode1.Text, parsedNode2.Text);
								this.RemoveNode(parsedNode2);
								minimizableChildren = true;
								break;
							}

							if (typeof(NodeNBSP) == t1 && typeof(NodeNBSP) == t2)
							{
								NodeNBSP mut = (NodeNBSP)n, successorNBSP = (NodeNBSP)nextSibling;
								// Space counts add up, for example 2 and 3 give 5. The removed
								// node's count is zeroed first.
								mut.SpaceCount = mut.SpaceCount + successorNBSP.SpaceCount;
								successorNBSP.SpaceCount = 0;
								this.RemoveNode(nextSibling);
								minimizableChildren = true;
								break;
							}

							if (typeof(NodeEditSpace) == t1 && typeof(NodeEditSpace) == t2)
							{
								NodeEditSpace mut = (NodeEditSpace)n, successor = (NodeEditSpace)nextSibling;
								mut.SpaceCount = mut.SpaceCount + successor.SpaceCount;
								successor.SpaceCount = 0;
								this.RemoveNode(nextSibling);
								minimizableChildren = true;
								break;
							}

							// text edit space
							if (typeof(NodeText) == t1 && typeof(NodeEditSpace) == t2)
							{
								NodeEditSpace mut = nextSibling as NodeEditSpace;
								NodeText successor = GetSuccessor(nextSibling) as NodeText;
								NodeText parsedNode = n as NodeText;
								// A single edit space is folded into the preceding text only when
								// it separates two words. The text must not end with a space, and
								// the next non-formatting node found by GetSuccessor must be
								// non-empty text not starting with a space.
								if (1 == mut.SpaceCount && !Parser.EndsWithSpace(parsedNode.Text) && null != successor && !string.IsNullOrEmpty(successor.Text) && !Parser.BeginsWithSpace(successor.Text))
								{
									parsedNode.Text = parsedNode.Text + mut.Text; 
									this.RemoveNode(mut);
									minimizableChildren = true;
									break;
								}
							}

							// edit space text
							if (typeof(NodeEditSpace) == n.GetType() && typeof(NodeText) == nextSibling.GetType())
							{
								NodeEditSpace mut = n as NodeEditSpace;
								NodeText succ = nextSibling as NodeText;
								// Mirror case: a single (or zero) edit space before text is
								// prepended to that text, when the previous non-formatting node in
								// the same block is text not ending with a space. n is then
								// flagged for removal instead of being removed here.
								if (1 >= mut.SpaceCount && !string.IsNullOrEmpty(succ.Text) && !Parser.BeginsWithSpace(succ.Text))
								{
									NodeText pred = GetPredecessor(mut) as NodeText;
									if (null != pred && !Parser.EndsWithSpace(pred.Text))
									{
										succ.Text = mut.Text + succ.Text;

										removeNode = true;
										break;
									}
								}
							}
						}
						break;

					#endregion MergeSiblingTextNodes

					#region RemoveNOOPNodes

					case Phase.RemoveNOOPNodes:
						{
							if (IsNodeNOOP(n))
								removeNode = true;

							// The style checks below apply only to formatting nodes that are not
							// already being removed.
							if (removeNode || !n.IsFormattingNode)
								break;

							if (null != parent && parent.IsFormattingNode)
							{
								StyleInfo myStyle = GetSpanEquivalentHelper(n);
								StyleInfo parentStyle = (null == myStyle) ? null : GetSpanEquivalentHelper(parent);

								// A formatting node adding nothing beyond its formatting parent's
								// own style is redundant.
								if (null != myStyle && null != parentStyle && myStyle.IsSubsetOf(parentStyle))
								{
									removeNode = true;
									break;
								}
							}

							if (!removeNode && null != parent)
							{
								StyleInfo myStyle = GetSpanEquivalentHelper(n);

								if (null != myStyle)
								{
									// Also removed when its style is already implied by the style
									// resolved from the parent up to the root.
									StyleInfo resolvedStyleAllTheWayToRoot = StyleInfo.ResolveStyle(parent);
									if (null != resolvedStyleAllTheWayToRoot && myStyle.IsSubsetOf(resolvedStyleAllTheWayToRoot))
										removeNode = true;
								}
							}
						}
						break;

					#endregion RemoveNOOPNodes
				}

				return minimizableChildren;
			}

			/// <summary>
			/// Finds the next non-formatting node after n in document order, looking first into n's
			/// children. It stops, returning null, at a block boundary.
			/// </summary>
			private static NodeBase GetSuccessor(NodeBase n)
			{
				NodeBase successor = null;

				GetSuccessor(n, ref successor, false);

				// we're not looking for a trivial successor here.

				return successor;
			}

			/// <summary>
			/// Returns true once the search is settled, either by finding a node or by reaching a
			/// NodeBlock, which ends the search with successor unchanged. When trivial is set, n
			/// itself is inspected instead of its first child.
			/// </summary>
			private static bool GetSuccessor(NodeBase n, ref NodeBase successor, bool trivial)
			{
				if (null == n)
					return false;

				// if this is trivial, don't look at children.
				NodeBase inspectFirst;

				if (!trivial)
					inspectFirst = n.FirstChildNode;
				else
					inspectFirst = n;

				// add first child
				if (GetTrivialDescendantSuccessor(inspectFirst, ref successor))
					return true;

				// look first to siblings of child
				if (GetSiblingSuccessor(n, ref successor))
					return true;

				// look at siblings of parent
				if (GetSiblingSuccessor(n.Parent, ref successor))
					return true;

				return false;
			}

			/// <summary>
			/// traverses the parse tree starting with the node n
			/// first sibling consists of siblings of this node, if this is null, we look at siblings of parent
			/// </summary>
			/// <param name="n"></param>
			/// <returns></returns>
			internal static bool GetSiblingSuccessor(NodeBase n, ref NodeBase successor)
			{
				// n is tested for being a block before stepping to its next sibling. A block
				// therefore ends the search instead of being searched through.
				while (null != n)
				{
					// if this is a block, we don't get our success from within this block - it is broken.
					// so we stop looking for successors.
					if (n is NodeBlock)
						return true;
					// act on it first, before marking it nextSibling. This makes this work for the specific case
					// in which the node for which you are looking for a trivial descendant successor, don't have neighbors.
					n = n.NextSiblingNode;

					if (GetSuccessor(n, ref successor, true))
						return true;
				}

				return false;
			}

			/// <summary>
			/// traverses the tree starting with node n
			/// </summary>
			/// <param name="n"></param>
			/// <param name="successor"></param>
			/// <returns></returns>
			internal static bool GetTrivialDescendantSuccessor(NodeBase n, ref NodeBase successor)
			{
				// Descends through formatting nodes to the first content node. A NodeBlock ends
				// the search with successor unset.
				if (null == n)
					return false;

				if (n is NodeBlock)
					return true;

				// if this is a parse value node
				if (!n.IsFormattingNode)
				{
					// first success
					successor = n;
					return true;
				}

				// if not, look at this as a sibling, but looking for a sibling doesnt make sense,
				// look at the first child of this node
				if (GetSuccessor(n.FirstChildNode, ref successor, true))
					return true;
				
				return false;
			}

			/// <summary>
			/// Walks back over formatting nodes to the previous content node. It yields null when
			/// that node is a block, lies in a different block from n, or does not exist.
			/// </summary>
			private static NodeBase GetPredecessor(NodeBase n)
			{
				NodeBase pred = null == n ? null : n.GetPredecessor();

				while (null != pred && pred.IsFormattingNode)
					pred = pred.GetPredecessor();

				return (null == pred || pred is NodeBlock || n.BlockNode != pred.BlockNode) ? null : pred;
			}


			#region IsNodeNOOP, GetSpanEquivalentHelper

			/// <summary>
			/// A node is a no-op when it is a childless formatting node, a span with no style or
			/// nothing to serialize, or a text node with null or empty text.
			/// </summary>
			internal static bool IsNodeNOOP(NodeBase n)
			{
				// formatting node without children.
				if (!n.HasChildNodes && n.IsFormattingNode)
					return true;

				// no style info or all props are null
				if (n is NodeSpan && (!n.HasStyle || !n.Style.ShouldSerialize()))
					return true;

				// text and value are "" or null
				if (n is NodeText && Parser.IsNullOrEmpty(((NodeText)n).Text))
					return true;

				return false;
			}

			/// <summary>
			/// Spans use their own Style. Other nodes report the span style they stand for, which
			/// may be null when they have none.
			/// </summary>
			private static StyleInfo GetSpanEquivalentHelper(NodeBase n)
			{
				return (n is NodeSpan) ? n.Style : n.GetSpanEquivalent();
			}

			#endregion IsNodeNOOP, GetSpanEquivalentHelper
		}

		#endregion
	}

	#endregion
}
