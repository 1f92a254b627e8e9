namespace PosCommons.Model.NoticeModel
{
    /// <summary>
    /// One notice as the notice screen lists it; readStatus is the text shown (已读 / 未读).
    /// </summary>
    public class NoticeModel
    {
        public string messageId { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public string status { get; set; }
        public string readStatus { get; set; }
    }
}
