/*
 * Picks one child renderer for each drawn item by comparing the item's numeric class value against
 * a sorted set of thresholds. Children sit in a list in the order they were added, and a
 * SortedDictionary maps each threshold to its child's position in that list. Add, Remove and Clear
 * keep the list and the dictionary in step. Draw walks the thresholds in ascending order and hands
 * the item to the chosen child. SetupRenderer is forwarded to every child. State round-trips
 * through GetObjectData and the matching constructor under fixed key names.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Summary description for RangRenderer.
	/// </summary>
	[Serializable()]
	public sealed class RangeRenderer : IRenderer, ISerializable, ICloneable, IDisposable 
	{
		/// <summary>
		/// Children in insertion order. Clone rebuilds a copy in ascending threshold order instead.
		/// </summary>
		private List<IRenderer> rendList;
		/// <summary>
		/// Maps each threshold to its renderer's position in rendList. Every position from 0 to
		/// Count-1 appears exactly once. Sorted keys let Draw and GetClassValue walk thresholds in
		/// ascending order.
		/// </summary>
		private SortedDictionary<double, int> indexHash;
		/// <summary>
		/// The one renderer type Add accepts for children. It is fixed at construction.
		/// </summary>
		private RendererType classtype;
		/// <summary>
		/// Not read by Draw. It is only exposed, copied by Clone and serialized.
		/// </summary>
		private string classfield;

		//*********************************************************************
		// RangeRenderer -
		//*********************************************************************
		public RangeRenderer(RendererType classtype) 
		{
			// Only these five child types are accepted. Any other value throws before a field is
			// set, and that includes RangRenderer itself.
			switch (classtype) 
			{
				case RendererType.XorPointRenderer:
				case RendererType.ArrayRenderer:
				case RendererType.LabelRenderer:
				case RendererType.ImageRenderer:
				case RendererType.XorLineRenderer:
				{}
				break;

				default:
				{
					throw new ArgumentException("Invalid renderer type");
				}
			}

			this.classtype = classtype;
			this.rendList = new List<IRenderer>();
			this.indexHash = new SortedDictionary<double, int>();
		}

		// serialization ctr
		public RangeRenderer(SerializationInfo info, StreamingContext context) 
		{
			try 
			{
				// Key names must match those written in GetObjectData. A missing key or a wrong
				// type is rethrown wrapped, with the cause kept as the inner exception.
				this.rendList = (List<IRenderer>)info.GetValue("rendlist", typeof(List<IRenderer>));
				this.indexHash = (SortedDictionary<double, int>)info.GetValue("indexhash",typeof(SortedDictionary<double, int>));
				this.classtype = (RendererType)info.GetValue("classtype",typeof(RendererType));
				this.classfield = info.GetString("classfield");
			}
			catch (Exception e) 
			{
				throw new Exception("Saved info not valid for this type of class!",e);
			}
		}

		//*********************************************************************
		// ClassType
		//
		// Proprietà che restituisce il tipo del renderer associato
		// alla classe
		//*********************************************************************
		public RendererType ClassType 
		{
			get { return this.classtype; }
		}

		//*********************************************************************
		// ClassField
		//*********************************************************************
		public string ClassField 
		{
			get { return classfield; }
			set { this.classfield = value; }
		}

		//*********************************************************************
		// Add
		//*********************************************************************
		public void Add(IRenderer renderer, Double classValue) 
		{
			// Each threshold selects exactly one renderer, so a duplicate threshold is refused
			// like a renderer of the wrong type.
			if (renderer.Type != this.classtype) 
			{
				throw new ArgumentException("Invalid renderer type");
			}

			if (indexHash.ContainsKey(classValue)) 
			{
				throw new ArgumentException("Class value already in the list");
			}

			// The renderer goes last, so its position is Count-1 after the add. For example, the
			// third renderer added is stored at 2.
			this.rendList.Add(renderer);
			this.indexHash.Add(classValue,(rendList.Count-1));
		}

		//*********************************************************************
		// Remove
		//*********************************************************************
		public void Remove(double classValue) 
		{
			// An unknown threshold throws KeyNotFoundException here, before anything is changed.
			int index =(int)this.indexHash[classValue];

			this.rendList.RemoveAt(index);
			this.indexHash.Remove(classValue);

			// Removing a list slot shifts every later renderer down by one, so each stored
			// position above the removed one is decremented. Example: with 10→0, 20→1 and 30→2,
			// removing 20 drops slot 1 and moves 30 from 2 to 1. Keys are copied first so the
			// dictionary is not being enumerated while its values are rewritten.
			List<double> keys = new List<double>(this.indexHash.Keys);
			foreach (double key in keys)
			{
				if (this.indexHash[key] > index)
					this.indexHash[key] = this.indexHash[key] - 1;
			}
		}

		//*********************************************************************
		// Clear
		//*********************************************************************
		public void Clear() 
		{
			this.rendList.Clear();
			this.indexHash.Clear();
		}

		//*********************************************************************
		// indexer
		//
		// Permette di ottenere il renderer corrispondente alla soglia data
		// come da implementazione di RangeRender
		//*********************************************************************
		public IRenderer this[Double classValue] 
		{
			get 
			{ 
				// Exact match only: a value that falls between thresholds is not mapped to a
				// neighbour and throws KeyNotFoundException.
				int index = (int)indexHash[classValue];

				return (IRenderer)(rendList[index]); 
			}
			set 
			{ 
				int index = (int)this.indexHash[classValue];
				rendList[index] = value;
			}
		}

		//*********************************************************************
		// indexer
		//
		// Permette di ottenere il renderer per indice
		//*********************************************************************
		public IRenderer this[int index] 
		{
			get 
			{ 
				// index is a position in rendList, in insertion order, not a rank among
				// thresholds.
				return (IRenderer)(rendList[index]); 
			}
			set 
			{ 
				rendList[index] = value; 
			}
		}

		//*********************************************************************
		// Count -
		//*********************************************************************
		public int Count 
		{
			get 
			{ 
				return rendList.Count;
			}
		}

		//*********************************************************************
		// Renderers -
		//*********************************************************************
		public IEnumerable<IRenderer> Renderers 
		{
			get 
			{
				// Yields lazily in list order. Changing the list during iteration fails as any
				// List enumeration does.
				foreach (IRenderer rend in rendList) 
				{
					yield return rend;
				}
			}
		}

		//*********************************************************************
		// GetClassValue -
		//*********************************************************************
		public object GetClassValue(int i) 
		{
			// i counts thresholds in ascending order, so GetClassValue(i) and this[i] match only
			// when thresholds were added in ascending order. The result is a boxed double.
			ArrayList keyArray = new ArrayList(indexHash.Keys);
			return keyArray[i];
		}

		//*********************************************************************
		// Draw
		//*********************************************************************
		public void Draw(Graphics g, RendererElement item) 
		{
			// Stays double.MinValue when there are no thresholds or the conversion throws, and
			// then nothing is drawn.
			double threshold = double.MinValue;
			double valueItem;

			try 
			{
				// A conversion failure, such as a non-numeric string, is swallowed by the empty
				// catch before the loop starts.
				valueItem = Convert.ToDouble(item.ClassValue);

				// Chooses the first threshold greater than the value, or the largest threshold if
				// none is greater. With thresholds 10, 20 and 30: value 5 gives 10, 15 gives 20,
				// 20 gives 30 because equality does not stop the loop, and 35 gives 30.
				foreach (double key in indexHash.Keys) 
				{
					double keyItem = (double)key;

					threshold = keyItem;

					if (valueItem < keyItem) 
					{
						break;
					}
				}
			}
			catch 
			{
			}

			if (threshold != double.MinValue) 
			{
				IRenderer r =  rendList[(int)indexHash[threshold]];

				r.Draw(g, item);
			}
		}
		//*********************************************************************
		// Preview -
		//*********************************************************************
		public void Preview(Graphics g, System.Drawing.Rectangle clipRectangle) 
		{}

		//*********************************************************************
		// SetupRenderer
		//*********************************************************************
		public void SetupRenderer() 
		{
			// Children such as XorLineRenderer build their drawing objects in SetupRenderer, so
			// Draw relies on this having run first.
			for (int i = 0; i < rendList.Count; i++) 
			{
				rendList[i].SetupRenderer();
			}
		}

		//*********************************************************************
		// Type 
		//*********************************************************************
		public RendererType Type 
		{
			get 
			{
				// RangRenderer is not among the types the constructor accepts, so a RangeRenderer
				// can never be a child of another RangeRenderer.
				return RendererType.RangRenderer;
			}
		}

		public IRenderer GetInverted() 
		{ 
			return null; 
		}

		//*********************************************************************
		// GetObjectData -
		//*********************************************************************
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// These key names must match those read by the serialization constructor.
			info.AddValue("rendlist",this.rendList,typeof(List<IRenderer>));
			info.AddValue("indexhash",this.indexHash,typeof(SortedDictionary<double, int>));
			info.AddValue("classtype",this.classtype,typeof(RendererType));
			info.AddValue("classfield",this.classfield,typeof(string));
		}
		//*********************************************************************
		// Clone -
		//*********************************************************************
		public object Clone() 
		{
			// Pairs are re-added in ascending threshold order. The clone's child renderers are the
			// same instances as the original's, shared rather than copied.
			RangeRenderer rend = new RangeRenderer(this.classtype);

			rend.ClassField = this.classfield;

			foreach (KeyValuePair<double, int> pair in this.indexHash) 
			{
				rend.Add((IRenderer)this.rendList[pair.Value],pair.Key);
			}

			return rend;
		}
		//*********************************************************************
		// Dispose -
		//*********************************************************************
		public void Dispose() 
		{}
	}
}
