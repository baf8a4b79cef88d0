/*
 * Turns an EResult code and the messages queued with it into a read-only list of message lines
 * plus a combined text. BSInfoLine holds one message and, when its objects are machine nodes,
 * their full path names. BSInfo reads every message it can fetch through
 * Global.GetNumberOfMessages and Global.GetMessage while it is built. Its text begins with the
 * result code, and the Throw helpers wrap a new BSInfo in a SimNCException. The list members that
 * would change the list throw NotSupportedException.
 */
using BrateTor.SimNCApiBasics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Permissions;
using System.Text;

#pragma warning disable 1591

namespace BrateTor
{
  /// <summary>
  /// This class presents detailed information about a <see cref="BrateTor.SimNCApiBasics.EResult"/>.
  /// </summary>
  public class BSInfoLine
  {
    private string m_messageText;
    private BrateTor.SimNCApiBasics.EMessageId m_messageId;
    private BrateTor.SimNCApiBasics.BaseClass m_obj1;
    private BrateTor.SimNCApiBasics.BaseClass m_obj2;
    private string m_nodeName1;
    private string m_nodeName2;

    internal BSInfoLine(string messageText, EMessageId messageId, BaseClass obj1, BaseClass obj2)
    {
      m_messageText = messageText;
      m_messageId = messageId;
      m_obj1 = obj1;
      m_obj2 = obj2;

      // Global.PushMessages and Global.PopMessages bracket both node-name lookups, so the pop must
      // stay after the second try block to pair with this push.
      Global.PushMessages();

      BrateTor.SimNCMachineApi.MachineNodeBase machineNode;

      try
      {
        // An object that is not a machine node throws InvalidCastException here, which is
        // swallowed and leaves the node name null. A null object casts to null, and the check
        // below skips it.
        machineNode = (BrateTor.SimNCMachineApi.MachineNodeBase)obj1;
        if (machineNode != null)
        {
          m_nodeName1 = machineNode.XGetMachineNodeFullPathName();
        }
      }
      catch (InvalidCastException)
      { };

      try
      {
        machineNode = (BrateTor.SimNCMachineApi.MachineNodeBase)obj2;
        if (machineNode != null)
        {
          m_nodeName2 = machineNode.XGetMachineNodeFullPathName();
        }
      }
      catch (InvalidCastException)
      { }

      Global.PopMessages();
    }

    public string MessageText { get { return m_messageText; } }
    public EMessageId MessageId { get { return m_messageId; } }
    public BaseClass O1 { get { return m_obj1; } }
    public BaseClass O2 { get { return m_obj2; } }
    public string NodeName1 { get { return m_nodeName1; } }
    public string NodeName2 { get { return m_nodeName2; } }
    /// <summary>
    /// Bit 29 of the message id flags a warning and bit 30 flags an error, and each is tested on
    /// its own. For example, 0x20000000 &gt;&gt; 29 gives 1, so IsWarning is true and IsError is
    /// false.
    /// </summary>
    public bool IsWarning { get { return (((uint)m_messageId >> 29) & 1u) != 0; } }
    public bool IsError { get { return (((uint)m_messageId >> 30) & 1u) != 0; } }

  } //class BSInfoLine

  /// <summary>
  /// This class presents detailed information about a <see cref="BrateTor.SimNCApiBasics.EResult"/>.
  /// </summary>
  [Serializable]
  public class BSInfo : IList<BSInfoLine>
  {
    private EResult m_res;
    List<BSInfoLine> m_lines;
    private string m_text;

    #region Message indexer
    /// <summary>
    /// With readMessages false, the text holds only the result-code line, which is how the
    /// _SUCCESS, _ERROR and _FATAL factories build their instances.
    /// </summary>
    private BSInfo(EResult res, bool readMessages)
    {
      Init(res, readMessages);
    }

    public BSInfo(EResult res)
    {
      Init(res, true);
    }

    private void Init(EResult res, bool readMessages)
    {
      BSInfoLine info = null;
      this.m_lines = new List<BSInfoLine>();

      StringBuilder messageBuilder = new StringBuilder();
      this.m_res = res;
      // The first line of Text is the result formatted with the invariant culture, and each
      // message text follows on its own line. For _SUCCESS this gives "SUCCESS" and a newline.
      messageBuilder.AppendLine(Convert.ToString(res, CultureInfo.InvariantCulture));

      UInt32 count;

      if (readMessages == true)
      {
        // If the count query does not return SUCCESS, no lines are read. A message whose
        // GetMessage result has an error bit is skipped, so Count can be smaller than count.
        if (Global.GetNumberOfMessages(out count) == EResult.SUCCESS)
        {
          for (UInt32 i = 0; i < count; i++)
          {
            info = null;
            if ((Global.GetMessage(i, out info) & EResult.ERROR_MASK) == EResult.SUCCESS)
            {
              m_lines.Add(info);
              messageBuilder.AppendLine(info.MessageText);
            }
          }
        }
      }
      m_text = messageBuilder.ToString();
    }

    public static BSInfo _SUCCESS()
    {
      return new BSInfo(EResult.SUCCESS, false);
    }

    public static BSInfo _ERROR()
    {
      return new BSInfo(EResult.ERROR_UNKNOWN, false);
    }

    public static BSInfo _FATAL()
    {
      return new BSInfo(EResult.FATAL_API_ERROR, false);
    }

    public static void Throw(EResult res)
    {
      // This throws when either an error bit or a warning bit is set, so a success with a warning
      // also throws. Plain SUCCESS passes.
      if ((res & (EResult.ERROR_MASK | EResult.WARNING_MASK)) != 0)
        throw new SimNCException(new BSInfo(res));
    }

    /// <summary>
    /// Unlike Throw, this ignores warning bits and throws only when an error bit is set.
    /// </summary>
    public static void ThrowOnError(EResult res)
    {
      if ((res & EResult.ERROR_MASK) != 0)
        throw new SimNCException(new BSInfo(res));
    }

    /// <summary>This property returns <see langword = "true"/> strictly if the enclosed message represents an <see cref="BrateTor.SimNCApiBasics.EResult.SUCCESS"/> without a warning.</summary>
    public bool SucceededStrictly { get { return Global.SucceededStrictly(m_res); } }
    /// <summary>This property returns <see langword = "true"/> if the enclosed message does not represent a <see cref = "BrateTor.SimNCApiBasics.EResult.ERROR_MASK"/> code.</summary>
    public bool Succeeded { get { return Global.Succeeded(m_res); } }
    /// <summary>This property returns <see langword = "true"/> if the enclosed message represents a <see cref = "BrateTor.SimNCApiBasics.EResult.ERROR_MASK"/> code.</summary>
    public bool Failed { get { return Global.Failed(m_res); } }
    /// <summary>This property returns <see langword = "true"/> if the enclosed message represents a <see cref = "BrateTor.SimNCApiBasics.EResult.WARNING_MASK"/> code.</summary>
    public bool WithWarning { get { return Global.WithWarning(m_res); } }
    /// <summary>This property returns the <see cref = "BrateTor.SimNCApiBasics.EResult"/> of the information.</summary>
    public EResult Result { get { return m_res; } }
    /// <summary>This property returns the string representing the text of the messages.</summary>
    public string Text { get { return m_text; } }
    #endregion

    #region List implementation

    /// <summary>
    /// Reads go straight to the list filled by Init. The setter always throws because the list is
    /// read-only once it is built.
    /// </summary>
    public virtual BSInfoLine this[int index]
    {
      get
      {
        return m_lines[index];
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    public virtual int IndexOf(BSInfoLine item)
    {
      return m_lines.IndexOf(item);
    }

    public virtual void Insert(int index, BSInfoLine item) { throw new NotSupportedException(); }

    public virtual void RemoveAt(int index) { throw new NotSupportedException(); }

    public virtual int Count { get { return m_lines.Count; } }

    public virtual bool IsReadOnly { get { return true; } }

    public virtual void Add(BSInfoLine item) { throw new NotSupportedException(); }

    public virtual void Clear() { throw new NotSupportedException(); }

    public virtual bool Contains(BSInfoLine item)
    {
      return m_lines.Contains(item);
    }

    /// <summary>
    /// The second argument is passed to List.CopyTo as the start index in arr, not as a number of
    /// elements.
    /// </summary>
    public virtual void CopyTo(BSInfoLine[] arr, int count)
    {
      m_lines.CopyTo(arr, count);
    }

    public virtual bool Remove(BSInfoLine item) { throw new NotSupportedException(); }

    /// <summary>
    /// This gives the result in angle brackets followed by the full text, which itself starts with
    /// the result again, for example "&lt;SUCCESS&gt; - SUCCESS".
    /// </summary>
    public override string ToString()
    {
      string info = m_text;
      EResult res = m_res;
      return string.Format("<{0}> - {1}", res, info);
    }

    /// <summary>
    /// The explicit IEnumerable.GetEnumerator below routes through this method, so overriding it
    /// changes non-generic enumeration only.
    /// </summary>
    public virtual System.Collections.IEnumerator IEnumeratorGetEnumerator()
    {
      return m_lines.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    { return this.IEnumeratorGetEnumerator(); }

    public virtual IEnumerator<BSInfoLine> GetEnumerator()
    {
      return m_lines.GetEnumerator();
    }
    #endregion
  }

}
