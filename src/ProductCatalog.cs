/*
 * CatalogItem is a plain holder for an image, caption, link, detail text and fill flag.
 * ProductCatalog keeps these items in an ordered public list.
 */
using System.Collections.Generic;

public class CatalogItem
{
	private string m_image;
	private string m_caption;
	private string m_url;
	private string m_detail;
	private bool m_fill;

	public string Image
	{
		get { return m_image; }
		set { m_image = value; }
	}

	public string Url
	{
		get { return m_url; }
		set { m_url = value; }
	}

	public string Caption
	{
		get { return m_caption; }
		set { m_caption = value; }
	}

	public string Detail
	{
		get { return m_detail; }
		set { m_detail = value; }
	}

	public bool Fill
	{
		get { return m_fill; }
		set { m_fill = value; }
	}

	public CatalogItem(string img, string cap, string url, string detail, bool fill)
	{
		m_image = img;
		m_caption = cap;
		m_url = url;
		m_detail = detail;
		m_fill = fill;
	}
}

public class ProductCatalog
{
	public List<CatalogItem> Items;

	public ProductCatalog()
	{
		Items = new List<CatalogItem>();
	}

	public void Clear()
	{
		Items.Clear();
	}

	public int IndexOfImage(string img)
	{
		// Returns the first item whose Image string equals the argument exactly, or -1 if there is
		// none. A null argument matches items whose Image is null.
		return Items.FindIndex(item => item.Image == img);
	}
}
