/*
 * A note on an issue, with the author's ID, the time it was written, the author's user record and
 * the attached images.
 */
using System;
using System.Collections.Generic;

namespace bramevan.Service.DataAccess.DTO
{
	public class IssueNoteDTO
	{
		public long IssueNoteID { get; set; }
		public long IssueID { get; set; }
		public string Note { get; set; }
		public int CreatedBy { get; set; }
		public DateTime CreatedOn { get; set; }
		public UserDTO CreatedByUser { get; set; }
		public List<IssueNoteImageDTO> IssueNoteImages { get; set; }
	}
}
