namespace Dorrevia.HRV.Driver.Data
{
	/// <summary>
	/// Run mode settings.
	/// </summary>
	public sealed class RunModeSettings
	{
		private RunMode m_runMode;
		private int m_fanStep; 
		private int m_programNumber;

		internal static readonly RunModeSettings Default = new RunModeSettings();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RunModeSettings()
		{
			m_runMode = RunMode.Unknown;
			m_fanStep = -1;
			m_programNumber = -1;
		}

		/// <summary>
		/// Gets or sets the run mode.
		/// </summary>
		public RunMode RunMode
		{
			get { return m_runMode; }
			set { m_runMode = value; }
		}

		/// <summary>
		/// Gets or sets the fan step. Only valid when run mode = Manual.
		/// </summary>
		public int FanStep
		{
			get { return m_fanStep; }
			set { m_fanStep = value; }
		}

		/// <summary>
		/// Gets or sets the program number. Only valid when run mode = Program.
		/// </summary>
		public int ProgramNumber
		{
			get { return m_programNumber; }
			set { m_programNumber = value; }
		}

		public override bool Equals(object obj)
		{
			if (null == obj || GetType() != obj.GetType())
			{
				return false;
			}

			RunModeSettings current = this;
			RunModeSettings other = obj as RunModeSettings;

			if (current.RunMode != other.RunMode)
			{
				return false;
			}

			if (current.RunMode == RunMode.Program && current.ProgramNumber != other.ProgramNumber)
			{
				return false;
			}

			if (current.RunMode == RunMode.Manual && current.FanStep != other.FanStep)
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return m_runMode.GetHashCode() ^ (m_runMode == RunMode.Program ? m_programNumber : (m_runMode == RunMode.Manual ? m_fanStep : 0));
		}

		/// <summary>
		/// Returns the string representation of this instance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			switch (RunMode)
			{
				case RunMode.Demand:
					return string.Format("[RunMode={0}]", RunMode);
				case RunMode.Program:
					return string.Format("[RunMode={0}, ProgramNumber={1}]", RunMode, ProgramNumber);
				case RunMode.Manual:
					return string.Format("[RunMode={0}, FanStep={1}]", RunMode, FanStep);
				default:
					return string.Format("[RunMode={0}, FanStep={1}, ProgramNumber={2}]", RunMode, FanStep, ProgramNumber);
			}
		}
	}
}
