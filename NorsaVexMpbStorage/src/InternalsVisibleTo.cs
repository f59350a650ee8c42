using System.Runtime.CompilerServices;

// EncryptionTable is built in this assembly only; the log uploader and ServiceAppClassLib use it too.
[assembly: InternalsVisibleTo("ServiceApplicationLogUploader")]
[assembly: InternalsVisibleTo("ServiceAppClassLib")]
