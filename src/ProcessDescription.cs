/*
 * Holds one queued job: the input path, the output path, its coding settings and a ProcessState.
 * Init sets the input and settings and resets the state to Waiting.
 */
namespace _1ncoder
{
    class ProcessDescription
    {
        /// <summary>
        /// Set only through Init; the other members can be reassigned from outside.
        /// </summary>
        public string FilePath { get; private set; }
        public string ResultPath { get; set; }
        public ProcessState State { get; set; }
        public CodingSetting CodingSettings { get; private set; }

        public void Init(string filePath, CodingSetting codingSettins)
        {
            this.State = ProcessState.Waiting;
            this.FilePath = filePath;
            this.CodingSettings = codingSettins;
        }
    }

    public enum ProcessState { InProcess, Finished, Waiting, Cancelled, Failed }
}
