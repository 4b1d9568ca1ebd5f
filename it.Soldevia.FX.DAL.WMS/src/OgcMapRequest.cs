/*
 * Describes a WMS GetMap request by image size, bounding box, format, layers and styles, and turns
 * it into a query string. Constructors chain so each overload sets one more field on top of a
 * shorter one, and the parameterless constructor fixes the service and operation. AddLayer keeps
 * Layers and Styles the same length, because styles pair with layers by position.
 * ToUrlEncodedString validates the fields and builds BBOX from VisibleBoundingBox.
 */
using System;
using System.Collections.Generic;
using System.Text;

using it.Soldevia.FX.DAL.WMS.Capabilities;
using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS
{
  public class OgcMapRequest : OgcRequest
  {
    #region declarations
    /// <summary>
    /// Width and height default to 0, which ToUrlEncodedString rejects, so they must be set before
    /// building the URL.
    /// </summary>
    public int Width = 0;
    public int Height = 0;

    public string Format = "image/jpeg";
    public bool Transparent = false;
    public BoundingBox BoundingBox = new BoundingBox();
    public List<string> Layers = new List<string>();
    public List<string> Styles = new List<string>();
    #endregion

    /// <summary>
    /// Create a new OgcMapRequest
    /// </summary>
    public OgcMapRequest()
    {
      this.ServiceType = ServiceType.WMS;
      OperationName = OperationName.GetMap;
    }

    public OgcMapRequest(int width, int height, BoundingBox boundingBox)
      : this()
    {
      this.Width = width;
      this.Height = height;
      this.BoundingBox = boundingBox;
    }

    public OgcMapRequest(int width, int height, BoundingBox boundingBox, string format)
      : this(width, height, boundingBox)
    {
      this.Format = format;
    }

    public OgcMapRequest(int width, int height, BoundingBox boundingBox,
      List<string> layers)
      : this(width, height, boundingBox)
    {
      this.Layers = layers;
    }

    public OgcMapRequest(int width, int height, BoundingBox boundingBox,
      List<string> layers, string format)
      : this(width, height, boundingBox, layers)
    {
      this.Format = format;
    }

    public OgcMapRequest(int width, int height, BoundingBox boundingBox,
        List<string> layers, List<string> styles)
      : this(width, height, boundingBox, layers)
    {
      this.Styles = styles;
    }

    public OgcMapRequest(int width, int height, BoundingBox boundingBox,
        List<string> layers, List<string> styles, string format)
      : this(width, height, boundingBox, layers, styles)
    {
      this.Format = format;
    }


    /// <summary>
    /// Gets the pixel size that will be used.
    /// </summary>
    public double PixelSize
    {
      get
      {
        BoundingBox visibleBbox = VisibleBoundingBox;
        // Returns 0 when no visible box can be computed or the size is not positive. For example,
        // a visible width of 1600 units over 800 pixels gives 2 units per pixel.
        if (visibleBbox == null || this.Width <= 0 || this.Height <= 0)
        {
          return 0;
        }

        return (double)visibleBbox.Width / (double)this.Width;
      }
    }

    /// <summary>
    /// Gets the base bounding box that will be used to generate the map.
    /// Note that this bounding box may not reflect the actual bounding box
    /// of the returned map.
    /// </summary>
    public BoundingBox VisibleBoundingBox
    {
      get
      {
        // Returns null when the box is empty or either dimension is below 1. Otherwise a copy is
        // reshaped with the width-over-height ratio, e.g. about 1.333 for 800 by 600, leaving the
        // stored box unchanged.
        if (BoundingBox.IsNull || Width < 1 || Height < 1)
        {
          return null;
        }

        BoundingBox newBbox = new BoundingBox(BoundingBox);

        newBbox.Reaspect((double)(Width) / (double)(Height));
        return newBbox;
      }
    }

    /// <summary>
    /// Adds a new layer to the field.
    /// </summary>
    /// <param name="layer">The name of the layer.</param>
    public void AddLayer(String layer)
    {
      AddLayer(layer, null);
    }

    /// <summary>
    /// Adds a new layer to the field.
    /// </summary>
    /// <param name="layer">The name of the layer.</param>
    /// <param name="style">The name of the style (or null for default).</param>
    public void AddLayer(String layer, String style)
    {
      if (Layers == null)
      {
        Layers = new List<string>();
      }

      if (Styles == null)
      {
        Styles = new List<string>();
      }

      // Pads Styles with empty strings or drops its extra entries so both lists line up before
      // appending. For example, two layers and no styles first give two empty styles.
      while (Styles.Count < Layers.Count) { Styles.Add(""); }
      while (Styles.Count > Layers.Count) { Styles.RemoveAt(Styles.Count - 1); }
      // A null style is stored as an empty string, leaving an empty slot in the STYLES list.
      if (style == null) { style = ""; }

      Layers.Add(layer);
      Styles.Add(style);
    }

    #region URL encoded string
    public override string ToUrlEncodedString()
    {
      // Checks run in this order, and the first failing one throws an OgcConnectorException naming
      // the missing field.
      if (string.IsNullOrEmpty(Version))
      {
        throw new OgcConnectorException("A value must be provided for the Version field of OgcMapRequest");
      }

      if (BoundingBox == null || BoundingBox.IsNull)
      {
        throw new OgcConnectorException("A valid BoundingBox must be provided for an OgcMapRequest");
      }

      if (Width < 1)
      {
        throw new OgcConnectorException("Width must be 1 or greater");
      }
      if (Height < 1)
      {
        throw new OgcConnectorException("Height must be 1 or greater");
      }

      if (string.IsNullOrEmpty(Format))
      {
        throw new OgcConnectorException("A value must be provided for the Format field of OgcMapRequest");
      }

      if (Layers == null)
      {
        throw new OgcConnectorException("One or more Layers must be defined in OgcMapRequest");
      }

      StringBuilder sb = new StringBuilder();
      sb.AppendFormat(base.ToUrlEncodedString());
      // BBOX comes from VisibleBoundingBox, not the stored box, so it reflects the aspect ratio of
      // Width and Height.
      sb.AppendFormat("&BBOX={0}", VisibleBoundingBox.ToString());

      if (!string.IsNullOrEmpty(BoundingBox.SRS))
      {
        // A value already starting with SRS or CRS is appended as a full parameter. Any other
        // value, such as EPSG:4326, becomes &SRS=EPSG:4326.
        if (BoundingBox.SRS.StartsWith("SRS"))
          sb.AppendFormat("&{0}", BoundingBox.SRS);
        else
          if (BoundingBox.SRS.StartsWith("CRS"))
            sb.AppendFormat("&{0}", BoundingBox.SRS);
          else
            sb.AppendFormat("&SRS={0}", BoundingBox.SRS);
      }

      sb.AppendFormat("&WIDTH={0}", Width);
      sb.AppendFormat("&HEIGHT={0}", Height);
      sb.AppendFormat("&FORMAT={0}", Format);

      if (Transparent)
      {
        sb.Append("&TRANSPARENT=TRUE");
      }

      // An empty layer list passes validation but leaves out the LAYERS parameter.
      if (Layers.Count > 0)
        sb.AppendFormat("&LAYERS={0}", string.Join(",", Layers.ToArray()));

      // The array is sized to the layer count, and missing entries stay null and join as empty, so
      // three layers with style a give STYLES=a,,. More styles than layers makes CopyTo throw.
      // Null or empty Styles leaves out STYLES.
      String[] stylesCopy = new String[Layers.Count];
      if (Styles != null && Styles.Count > 0)
      {
        Styles.ToArray().CopyTo(stylesCopy, 0);
      }
      else
        stylesCopy = null;

      if (stylesCopy != null)
        sb.AppendFormat("&STYLES={0}", string.Join(",", stylesCopy));

      return sb.ToString();
    }
    #endregion
  }
}
