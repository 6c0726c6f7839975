/*
 * Campaign and upload states, 16-bit; campaign Screenshot jumps to ten.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;

public enum CampaignState : ushort
{
	Idle,
	Pending,
	Active,
	Done,
	Screenshot = 10,
}

public enum UploadState : ushort
{
	NoUpload,
	Planned,
	Active,
	Paused,
	Finished,
	Corrupted
}
