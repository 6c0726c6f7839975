/*
 * Holds chart line series and draws them onto a chart style's canvas, normalizing each point
 * through that style first.
 */
using Selmetra.PQSetup.Properties;
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
  public class ChartDataCollection
  {
    //------------------------------------------------------------
    #region public members

    public ChartDataCollection()
    {
      _dataList = new List<ChartDataSeries>();
    }

    List<ChartDataSeries> _dataList;
    public List<ChartDataSeries> DataList
    {
      get { return _dataList; }
      set { _dataList = value; }
    }


    // Add line to chart based on on CollectionData / CollectionLabels
    public void AddLines(ChartStyle chartStyle)
    {
      int i = 0;
      foreach (ChartDataSeries line in DataList)
      {
        // Series still carrying the default name get a positional suffix; i counts every series,
        // so the third one becomes "ChartDataSeries2".
        if (line.SeriesName == "ChartDataSeries")
          line.SeriesName = "ChartDataSeries" + i.ToString();

        line.AddLinePattern();

        for (int j = 0; j < line.LineSeries.Points.Count; j++)
        {
          // Points are overwritten in place with normalized values before the series is added to
          // the canvas.
          line.LineSeries.Points[j] = chartStyle.NormalizePoint(line.LineSeries.Points[j]);
        }

        chartStyle.ChartCanvas.Children.Add(line.LineSeries);

        i++;
      }
    }

    #endregion
    //------------------------------------------------------------
  }
}
