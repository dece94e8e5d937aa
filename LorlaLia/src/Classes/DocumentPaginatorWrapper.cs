/*
 * Wraps another paginator so each printed page gets a margin, a page-number header, a grey content
 * background and a footer credit. The constructor shrinks the inner paginator's page size by the
 * margin on every side. GetPage asks the inner paginator for a page, stacks the background, the
 * scaled content, the header and the footer in one container, and shifts that container by the
 * margin onto the full page. The static PageHeader text is shared by every instance and must be
 * set before pages are requested.
 */
using System.Windows.Documents;
using System.Windows;
using System.Windows.Media;

namespace LorlaLia.Classes
    {
    public class DocumentPaginatorWrapper : DocumentPaginator
      {
    /// <summary>
    /// Inner paginator, which handles page count, source and page size; its page size is set to the
    /// area inside the margins.
    /// </summary>
    DocumentPaginator paginator;
    Size FullPageSize;
    /// <summary>
    /// Width is the margin on the left and right, height the margin on the top and bottom.
    /// </summary>
    Size Margin;
    Typeface _typeface;
    /// <summary>
    /// Static, so the same header suffix goes on the pages of every wrapper.
    /// </summary>
    private static string _PageHeader;


    public DocumentPaginatorWrapper(DocumentPaginator paginator, Size pageSize, Size margin)
      {
      FullPageSize = pageSize;
      Margin = margin;
      this.paginator = paginator;
      // Example: an 816 x 1056 page with a 100 x 80 margin gives an inner page of 616 x 896.
      this.paginator.PageSize = new Size(FullPageSize.Width - margin.Width * 2, FullPageSize.Height - margin.Height * 2);
      }
   
    public static string PageHeader
      {
      get { return _PageHeader; }
      set { _PageHeader = value; }
      }


    /// <summary>
    /// Shifts a page box by the margin so it lines up with the translated page visual. An empty
    /// Rect has negative infinite size, which the Rect constructor rejects, so it is returned
    /// unchanged.
    /// </summary>
    private Rect move(Rect rect)
      {
      if (rect.IsEmpty)
        {
        return rect;
        }

      return new Rect(rect.Left + Margin.Width, rect.Top + Margin.Height, rect.Width, rect.Height);


      }


    /// <summary>
    /// Searches down the visual tree for a node whose type name is ContainerVisualChild and returns
    /// its parent and that parent's first child. Under a plain ContainerVisual every child is tried
    /// from last to first; under any other node only the last child is followed. Returns false with
    /// both outputs null when nothing matches.
    /// </summary>
    private bool GetVisualFromContainer(DependencyObject container, out ContainerVisual parent, out ContainerVisual child)
      {
      parent = null;
      child = null;

      if (container.GetType().Name == "ContainerVisualChild")
        {
        parent = (ContainerVisual)VisualTreeHelper.GetParent(container);
        child = (ContainerVisual)VisualTreeHelper.GetChild(parent, 0);
        return true;
        }
      else
        {
        int count = VisualTreeHelper.GetChildrenCount(container);

        if (container.GetType() == typeof(ContainerVisual))
          {
          for (int i = count - 1; i >= 0; i--)
            {
            DependencyObject obj = VisualTreeHelper.GetChild(container, i);
            if (GetVisualFromContainer(obj, out parent, out child))
              {
              return true;
              }
            }
          }
        else if (count > 0)
          {
          DependencyObject obj = VisualTreeHelper.GetChild(container, count - 1);
          if (GetVisualFromContainer(obj, out parent, out child))
            {
            return true;
            }
          }
        }

      return false;
      }


    public override DocumentPage GetPage(int pageNumber)
      {
      DocumentPage page = paginator.GetPage(pageNumber);
      ContainerVisual pageVisual = new ContainerVisual();
      DrawingVisual header = new DrawingVisual();
      DrawingVisual footer = new DrawingVisual();



      using (DrawingContext ctx = header.RenderOpen())
        {
        // The typeface is created once per wrapper and reused for both the header and the footer.
        if (_typeface == null)
          _typeface = new Typeface("Calibri");
        // The text is the resource prefix, the one-based page number, then PageHeader; at y -24 it
        // sits above the content, inside the top margin once the whole page is translated.
        var text = new FormattedText(LorlaLia.Languages.Properties.Resources.Page + (pageNumber + 1) + _PageHeader,
                System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, _typeface, 14, Brushes.Black);
        ctx.DrawText(text, new Point(0, -24));
        }

      DrawingVisual BackGround = new DrawingVisual();
      using (DrawingContext ctx = BackGround.RenderOpen())
        {
        SolidColorBrush brush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));
        // Light grey fill over the inner page's content box; it is added first so it stays behind
        // the content.
        ctx.DrawRectangle(brush, null, page.ContentBox);
        }

      pageVisual.Children.Add(BackGround);


      using (DrawingContext ctx = footer.RenderOpen())
        {
        if (_typeface == null)
          _typeface = new Typeface("Calibri");
        var text = new FormattedText(LorlaLia.Languages.Properties.Resources.GeneratedUsingLorlaLia,
                System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, _typeface, 14, Brushes.Black);

        // The footer is drawn 24 units below the inner page height, inside the bottom margin.
        ctx.DrawText(text, new Point(0, paginator.PageSize.Height + 24));
        }
      ContainerVisual pageDocumentContainer = new ContainerVisual();

      pageDocumentContainer.Children.Add(page.Visual);
      // Scales the content to 95% and offsets it by 2.5% of the content box on each axis so it
      // stays centred: a 600-wide box holds 570 of content with 15 on each side.
      pageDocumentContainer.Transform = new MatrixTransform(0.95, 0, 0, 0.95, 0.025 * page.ContentBox.Width, 0.025 * page.ContentBox.Height);

      pageVisual.Children.Add(pageDocumentContainer);
      pageVisual.Children.Add(header);
      pageVisual.Children.Add(footer);

      // Moves everything from the inner page's origin to the margin corner of the full page.
      pageVisual.Transform = new TranslateTransform(Margin.Width, Margin.Height);

      // The page reports the full page size, while its bleed and content boxes are shifted by the
      // margin to match the translated visual.
      return new DocumentPage(pageVisual, FullPageSize, move(page.BleedBox), move(page.ContentBox));
      }


    public override bool IsPageCountValid
      {
      get { return paginator.IsPageCountValid; }
      }
    public override int PageCount
      {
      get { return paginator.PageCount; }
      }
    public override Size PageSize
      {
      get { return paginator.PageSize; }
      set { paginator.PageSize = value; }
      }
    public override IDocumentPaginatorSource Source
      {
      get { return paginator.Source; }
      }
    }

  }
