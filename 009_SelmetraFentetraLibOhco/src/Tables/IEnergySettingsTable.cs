using System;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Settings and metadata of a recording session.
/// </summary>
/// <remarks>
/// Table id = 63.
/// </remarks>
public interface IEnergySettingsTable : IOhcoTable
{
	/// <summary>
	/// Properties of the table with id 63, the energy settings of a recording session.
	/// </summary>
	float		 NomVoltage				 { get; }
	float		 NomFreq				 { get; }
	string		 TimeZone				 { get; }
	HarmonicGroupingMode
				 HarmonicGroupingMode	 { get; }
	DateTime	 StartTime				 { get; }
	DateTime	 EndTime				 { get; }
	StudyType	 StudyType				 { get; }
	string		 CampaignName			 { get; }
	string		 Description			 { get; }
	string		 SessionUuid			 { get; }
	/// <summary>
	/// This member keeps its snake_case name, unlike its neighbours, so callers must use it exactly
	/// as spelled.
	/// </summary>
	PowerType	 power_type_enum		 { get; }
}
