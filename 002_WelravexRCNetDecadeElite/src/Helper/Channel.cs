/*
 * Buffers the samples of one trace and stamps each with a running time that grows by one data
 * interval (1 / data rate) per sample. Add appends, and GetDataAsArrays drains and clears both
 * buffers. Given a positive run time, a drain cuts the data at the first sample past that time and
 * blocks further Adds until Reset(false). Each member that touches the buffers or the clock locks
 * the instance.
 */
namespace Welravex.RCNet.DecadeElite.Helper
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Decade.Log;

  using Welravex.RCNet.DecadeElite.PlugIn;

  public class Channel
  {
    private decimal _dataRate;
    private decimal _elapsedTime;
    private List<double> _traceData;
    private List<decimal> _traceTime;
    /// <summary>
    /// Once set, Add drops every sample; only Reset(false) clears it.
    /// </summary>
    private bool _endOfDataTriggered;

    public int Counts
    {
      get
      {
        return this._traceData.Count;
      }
    }

    public int StartIndex { get; private set; }

    public decimal DataTimeInterval { get; private set; }

    public Channel(TraceBase.TraceDataType type, int traceNumber)
    {
      this.TraceType = type;
      this.TraceNumber = traceNumber;
      this._traceData = new List<double>();
      this._traceTime = new List<decimal>();
      // At 1 Hz, DataTimeInterval is 1 s until another rate is given.
      this.UpdateDataRate(1);
      this.StartIndex = -1;
      this.Enabled = true;
    }

    public Channel(TraceBase.TraceDataType type, int traceNumber, double datarate)
    {
      this.TraceType = type;
      this.TraceNumber = traceNumber;
      this._traceData = new List<double>();
      this._traceTime = new List<decimal>();
      this.UpdateDataRate(datarate);
      this.StartIndex = -1;
      this.Enabled = true;
    }

    public bool Enabled { get; set; }

    public int TraceNumber { get; set; }

    public TraceBase.TraceDataType TraceType { get; private set; }

    public void UpdateDataRate(double dataRate)
    {
      lock (this)
      {
        // _dataRate starts at 0, so a rate of 0 never updates and DataTimeInterval stays 0; a NaN
        // or infinite double makes the cast throw OverflowException.
        if (this._dataRate != (decimal)dataRate)
        {
          DecadeLogger.Debug(string.Format("[Trace {0}_{1}] Data rate updated from {2} to {3} Hz at {4}", this.TraceNumber, this.TraceType, this._dataRate, dataRate, this._elapsedTime));
          this._dataRate = (decimal)dataRate;
          // For example, 50 Hz gives 0.02 s. Elapsed time is not rescaled; only later samples use
          // the new step.
          this.DataTimeInterval = Convert.ToDecimal(1) / this._dataRate;
        }
      }
    }
    /// <summary>
    /// The default true restarts only the clock and StartIndex, keeping buffered samples and a
    /// reached end.
    /// </summary>
    public void Reset(bool isMonitoringTrace = true)
    {
      lock (this)
      {
        this._elapsedTime = 0;
        this.StartIndex = -1;
        if (!isMonitoringTrace)
        {
          this._traceData.Clear();
          this._traceTime.Clear();
          this._endOfDataTriggered = false;
        }
      }
    }

    public void Add(double value)
    {
      lock (this)
      {
        if (!this._endOfDataTriggered)
        {
          this._traceData.Add(value);
          // The first sample is stamped one interval, not zero: at 10 Hz it is 0.1, 0.2, 0.3.
          this._elapsedTime += this.DataTimeInterval;
          this._traceTime.Add(this._elapsedTime);
        }
      }
    }

    // returns true if a trace has finished or a scan has finilanized
    public bool GetDataAsArrays(out double[] time, out double[] data, double runTimeInSecs)
    {
      lock (this)
      {
        bool endOfData = false;
        int count = this._traceData.Count;

        if (runTimeInSecs > 0)
        {         
          // for a valid runTime, check if the scan has finalized, if so, stop monitoring further datapoints
          for (int i = 0; i < count; i++)
          {
            if ((double)this._traceTime[i] > runTimeInSecs)
            {
              DecadeLogger.Info(string.Format("Channel.GetDataAsArrays endOfData={0}, runTimeInSecs={1}", endOfData, runTimeInSecs));
              this._endOfDataTriggered = endOfData = true;
              // Shrinking count ends the loop at the first late sample: times 0.1 to 0.5 with run
              // time 0.25 stop at index 2, returning two samples.
              count = i;
            }
          }
        }
        else if (this.StartIndex == -1)
        {
          // record the index of the datapoint whose time closely aligns with dataTimeInterval. 
          // Generally the first few datapoints are not valid so we want to throw away these datapoints
          for (int i = 0; i < count; i++)
          {
            // Only the first sample after Reset is stamped exactly one interval. The returned
            // arrays are not trimmed by StartIndex.
            if (Math.Abs(this._traceTime[i] - this.DataTimeInterval) < (decimal)0.0001)
            {
              this.StartIndex = i;
            }
          }
        }

        time = Array.ConvertAll(this._traceTime.Take(count).ToArray(), x => (double)x);
        data = this._traceData.Take(count).ToArray();
        // Samples past the cut are discarded here too.
        this._traceData.Clear();
        this._traceTime.Clear();

        if (endOfData)
        {
          DecadeLogger.Info(string.Format("GetDataAsArrays TraceType={0},TraceNumber={1} endOfData={2}", this.TraceType, this.TraceNumber, endOfData));            
        }

        //returns true if the data collecting is disabled or the scan has stopped
        return !this.Enabled || endOfData;
      }
    }
  }
}
