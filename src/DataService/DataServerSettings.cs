/*
 * Two settings classes that hold state only as auto-properties, with no checks on any value. Until
 * a caller sets them they read 0, null or DateTime.MinValue. DataServerSettings groups socket and
 * port numbers, counts, credentials, paths, text pieces and labels, and can hold further
 * DataServerSettings. DataExportSettings inherits Reset and Commit and adds scheduling numbers, a
 * time window and descriptive text.
 */
using System;
using System.Collections.Generic;
using EntityLibrary;

namespace DataService
{
	//数据表单个数据结构定义
	public class DataServerSettings : HandlerBase2
	{
		//数据表记录，类似二维数组 
		public List<DataServerSettings> RelatedSettings;

		/// <summary>
		/// Because of params, callers may pass no ints, several ints or an int array; with none,
		/// values is an empty array. They are the clause's parameters @p0, @p1, ...
		/// </summary>
		public void ExecuteQuery(string strWhereClause, int level, params int[] values)
		{
			RelatedSettings = Select<DataServerSettings>(strWhereClause, values);
		}
		/// <summary>
		/// Socket and port values are plain ints with no range check, and an unset one reads 0.
		/// </summary>
		public int DataSvrSocket
		{
			get;
			set;
		}
		public int DataSvrPort
		{
			get;
			set;
		}
		public int DataCliSocket
		{
			get;
			set;
		}
		public int DataCliPort
		{
			get;
			set;
		}
		public int DataEllapse
		{
			get;
			set;
		}
		public int DataRetryCount
		{
			get;
			set;
		}
		public int DataRecordLimit
		{
			get;
			set;
		}
		public string DataSourceName
		{ 
			get; 
			set; 
		}

		public string DataTableName
		{
			get;
			set;
		}

		public string DataUserName
		{
			get;
			set;
		}
		public string DataPassword
		{
			get;
			set;
		}
		public string DataDatabaseName
		{
			get;
			set;
		}

		public string DataFilePath
		{
			get;
			set;
		}
		public string DataFileName
		{
			get;
			set;
		}

		public string DataFormatText
		{
			get;
			set;
		}

		/// <summary>
		/// These text pieces are only stored, so how prefix, separator and suffix combine is left
		/// to the caller.
		/// </summary>
		public string DataPrefix
		{
			get;
			set;
		}
		public string DataSuffix
		{
			get;
			set;
		}

		public string DataSeparator
		{
			get;
			set;
		}

		public string DataHeaderText
		{
			get;
			set;
		}
		public string DataFooterText
		{
			get;
			set;
		}
		public string DataLogPath
		{
			get;
			set;
		}
		public string DataBackupPath
		{
			get;
			set;
		}

		public string DataArchivePath
		{
			get;
			set;
		}

		public string DataTempPath
		{
			get;
			set;
		}
		public string DataCharset
		{
			get;
			set;
		}
		public string DataLanguage
		{
			get;
			set;
		}

		public string DataRegion
		{
			get;
			set;
		}

		public string DataCategory
		{
			get;
			set;
		}
		public string DataGroupName
		{
			get;
			set;
		}
		public string DataOwnerName
		{
			get;
			set;
		}
		public string DataNotes
		{
			get;
			set;
		}
		public string DataStatusText
		{
			get;
			set;
		}
		public string DataErrorText
		{
			get;
			set;
		}
		public string DataTagText
		{
			get;
			set;
		}
		public string DataKeyName
		{
			get;
			set;
		}
		public string DataLabelText
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Gets Reset and Commit from DataRecordHandler, while DataServerSettings derives from
	/// HandlerBase2.
	/// </summary>
	public class DataExportSettings : DataRecordHandler
	{
		/// <summary>
		/// The orders attached to this export.
		/// </summary>
		public List<OrderRecord> Orders = new List<OrderRecord>();
		public int DataIntervalSeconds
		{
			get;
			set;
		}
		public int DataBatchSize
		{
			get;
			set;
		}
		public int DataPageSize
		{
			get;
			set;
		}
		public int DataThreadCount
		{
			get;
			set;
		}
		/// <summary>
		/// Unset times hold DateTime.MinValue, and nothing requires DataStartTime to precede
		/// DataEndTime.
		/// </summary>
		public DateTime DataStartTime
		{
			get;
			set;
		}
		public DateTime DataEndTime
		{
			get;
			set;
		}
		public DateTime DataCreatedTime
		{
			get;
			set;
		}
		public DateTime DataModifiedTime
		{
			get;
			set;
		}
		public DateTime DataExpiryTime
		{
			get;
			set;
		}
		public string DataTitle
		{
			get;
			set;
		}
		public string DataSubtitle
		{
			get;
			set;
		}
		public string DataAuthor
		{
			get;
			set;
		}
		public string DataVersion
		{
			get;
			set;
		}
		public string DataComment
		{
			get;
			set;
		}
		public string DataSignature
		{
			get;
			set;
		}
		public string DataChecksum
		{
			get;
			set;
		}
		public string DataHashText
		{
			get;
			set;
		}
		public string DataUrl
		{
			get;
			set;
		}
		public string DataEmailAddress
		{
			get;
			set;
		}
		public string DataPhoneNumber
		{
			get;
			set;
		}
		public string DataZipCode
		{
			get;
			set;
		}
	}
}
