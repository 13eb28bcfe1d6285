using System;
using System.Diagnostics.CodeAnalysis;

using ArchitectureLayer.Architecture;

namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
    /// <summary>
    /// Requête de téléchargement d'un fichier vers le serveur.
    /// </summary>
    [Kernel(typeof(IRequestProvider))]
    [ExcludeFromCodeCoverage]
    internal class DownloadFile : TransfertFile
    {
        #region Constants

        /// <summary>
        /// L'identifiant du type de la requête.
        /// </summary>
        private const string REQUEST_ID = "DownloadFile";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur standard.
        /// </summary>
        /// <param name="kernel">
        /// Le noyau d'exécution.
        /// </param>
        /// <param name="ownerProtocol">
        /// La couche mère.
        /// </param>
        /// <param name="pollingLoop">
        /// Boucle d'envoi de la requête
        /// </param>
        public DownloadFile(IKernel kernel, SystemProtocol ownerProtocol, SendPolling pollingLoop) :
            base(REQUEST_ID, ownerProtocol, kernel, pollingLoop)
        {
            // noop.
        }

        #endregion

        #region IRequest members

        /// <summary>
        /// Envoie la requête de transfert et retourne sa réponse.
        /// </summary>
        /// <param name="arguments">
        /// Arguments permettant de passer les ordres à exécuter :
        /// [0] mode du transfert, [1] identifiant du port, [2] nom du fichier, [3] priorité du transfert,
        /// [4] mode d'authentification, [5] mode d'acquisition, [6] mode d'optimisation,
        /// [7] taille maximale d'un paquet, [8] tableau d'octets à envoyer.
        /// </param>
        /// <returns>
        /// Le résultat de la requête :
        /// result[0] : le résultat du transfert (true succès, false erreur)
        /// result[1] : l'erreur si le transfert a échoué
        /// </returns>
        public override object[] Execute(params object[] arguments)
        {
            object[] retValue;
            var result = true;

            object state = UNKNOWN_ERROR;

            // The packet size is capped at 49 bytes, whatever maximum the caller asks for.
            const int MYFIXEDBUFFER = 49;

            var filetransfertMode = (byte) arguments[0];
            var idPort = (byte) arguments[1];
            var filename = (string) arguments[2];
            var transferPriority = (byte) arguments[3];
            var authentificationMode = (byte) arguments[4];
            var aquisitionMode = (byte) arguments[5];
            var optimisationMode = (byte) arguments[6];
            var maxArgument = (ushort) arguments[7];
            // For example, a request for 100 bytes uses 49, and a request for 20 bytes uses 20. A
            // value of 0 would produce empty packets that never advance.
            var maxlen = (maxArgument > MYFIXEDBUFFER) ? MYFIXEDBUFFER : maxArgument;
            var fileDatas = (byte[]) arguments[8];

            // En-tête commmun aux téléchargements et aux transferts
            var requestBeginTransfert = GetBeginTransfertIOCWrapper();

            var requestDataTransfert = GetTransfertPacketIOCWrapper();

            var requestEndTransfert = GetEndTransfertIOCWrapper();

            object[] dataBeginTransfert = null;
#region Envoi de l'ouverture du transfert
                dataBeginTransfert = requestBeginTransfert.Execute(filetransfertMode, filename, idPort, transferPriority
                        , authentificationMode, aquisitionMode, optimisationMode);
#endregion
            ushort maximalPacketLength = 0;
            // A null or empty reply from the begin handshake is a failure, and state stays
            // UNKNOWN_ERROR.
            if (dataBeginTransfert == null)
            {
                result = false;
            }
            else if (dataBeginTransfert.Length != 0)
            {
                result = (bool) dataBeginTransfert[0];
                if (!result)
                {
                    if (dataBeginTransfert.Length > 1)
                    {
                        state = dataBeginTransfert[1];
                    }
                }
                else
                {
                    if (dataBeginTransfert.Length > 1)
                        // Réponse potentiellement correcte, il faut encorevérifier que la longueur retournée est >0
                    {
                        // This is the device's maximum packet length. It is echoed in every packet
                        // and in the end request, and it does not set the local packet size.
                        maximalPacketLength = (ushort) dataBeginTransfert[1];
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            else
            {
                result = false;
            }

            ushort finalPacketId = 0;
            // finished starts true so that a begin failure reaches the final check with result
            // false and returns state.
            var finished = true;
            ushort packetId = 0;
            if (result)
            {
                var keepOneOn = true;
                object[] dataDataTransfert;
                // Packet numbers start at 1 and increase only when a packet is accepted.
                ushort packetCounter = 1;
                var transferedDataIdx = 0;
                byte[] transferData = null;
                do
                {
                    // Copie de la plus petite taille possible du chuynk restant à envoyer jusqu'à la taille du buffer max autorisée
                    if (keepOneOn)
                    {
                        var tempPacketInfo = GetSubBuffer(fileDatas, transferedDataIdx, maxlen);
                        transferData = tempPacketInfo.Buffer;
                        // The last-packet flag is set only when the remaining bytes are fewer than
                        // maxlen. If the file length is an exact multiple of maxlen, the loop
                        // therefore ends with one extra empty packet.
                        finished = tempPacketInfo.LastPacketReached;
                    }
#region Envoi d'un morceau du fichier
                    dataDataTransfert = requestDataTransfert.Execute(filetransfertMode, filename, idPort, maximalPacketLength
                        , packetCounter, transferData);
#endregion
                    // Tracks the number of the last packet sent, which the end request reports and
                    // the device must confirm.
                    packetId = packetCounter;
                    if (dataDataTransfert == null)
                    {
                        result = false;
                    }
                    else if (dataDataTransfert.Length != 0)
                    {
                        result = (bool) dataDataTransfert[0];
                        if (!result)
                        {
                            if (dataDataTransfert.Length > 1)
                            {
                                state = dataDataTransfert[1];
                            }
                        }
                        else
                        {
                            if (dataDataTransfert.Length > 1)
                                // Réponse potentiellement correcte, il faut encorevérifier que la longueur retournée est >0
                            {
                                // false means the device rejected the packet. Indexes stay the
                                // same, so the next pass resends the same data.
                                keepOneOn = (bool) dataDataTransfert[1];
                                if (keepOneOn)
                                    // Si pas d'erreur dans la transmission du packet incrémentons les index
                                {
                                    transferedDataIdx += transferData.Length;
                                    packetCounter++;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }
                } while ((!finished || !keepOneOn) && result);

                object[] dataEndTransfert = null;
                if (result)
                {
#region Envoi de la fin du transfert
                    // Sent only if every packet exchange succeeded. Otherwise dataEndTransfert
                    // stays null and finished becomes false below.
                    dataEndTransfert = requestEndTransfert.Execute(filetransfertMode, filename, idPort, maximalPacketLength,
                        packetId);
#endregion
                }

                if (dataEndTransfert == null)
                {
                    finished = false;
                }
                else if (dataEndTransfert.Length != 0)
                {
                    finished = (bool) dataEndTransfert[0];
                    if (!finished)
                    {
                        if (dataEndTransfert.Length > 1)
                        {
                            state = dataEndTransfert[1];
                        }
                    }
                    else
                    {
                        if (dataEndTransfert.Length > 1)
                            // Réponse potentiellement correcte, il faut encorevérifier que la longueur retournée est >0
                        {
                            // The packet number the device reports as last, compared with packetId
                            // below.
                            finalPacketId = (ushort) dataEndTransfert[1];
                        }
                        else
                        {
                            finished = false;
                        }
                    }
                }
                else
                {
                    finished = false;
                }
            }

            if (result & finished)
            {
                // Success requires the device's final packet number to equal the last one sent.
                // For example, after packets 1 to 5, the device must report 5.
                if (finalPacketId == packetId)
                {
                    retValue = new object[] {true};
                }
                else
                {
                    retValue = new object[] {false, "DownloadFile : end failed"};
                }
            }
            else
            {
                retValue = new object[] {false, state};
            }

            return retValue;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Copie une portion du <paramref name="dataToDownload"/> dans un nouveau tableau d'octets.
        /// </summary>
        /// <param name="dataToDownload">
        /// Le contenu du fichier a téléchager.
        /// </param>
        /// <param name="sourceIndex">
        /// L'index de départ dans le contenu du fichier.
        /// </param>
        /// <param name="maxBufferSize">
        /// La taille maximale du buffer permise pour le transfert.
        /// </param>
        /// <returns>
        /// Un nouveau tableau d'octets dont le contenu a envoyé.
        /// </returns>
        private static DownloadPacketData GetSubBuffer(byte[] dataToDownload, int sourceIndex, int maxBufferSize)
        {
            var done = false;
#region Calcul de la taille du buffer
            // Réduction de la taille du dernier sous buffer s'il est plus court que la normale
            var realMaxBufferSize = maxBufferSize;
            // When the remaining bytes fit in one buffer, the chunk is shortened to what is left
            // and marked as the last. If 10 bytes are left and the maximum is 49, the chunk is 10
            // bytes with done set.
            if ((dataToDownload.Length - sourceIndex) < maxBufferSize)
            {
                realMaxBufferSize = dataToDownload.Length - sourceIndex;
                done = true;
            }
#endregion
            // Each call returns a new array, so a packet can be resent without being affected by
            // later reads of the file data.
            var currentBuffer = new byte[realMaxBufferSize];
            Array.Copy(dataToDownload, sourceIndex, currentBuffer, 0, realMaxBufferSize);
            return new DownloadPacketData(done, currentBuffer);
        }

        /// <summary>
        /// Instancie la requête permettant d'initier le transfert.
        /// </summary>
        /// <returns>
        /// Une instance de <see cref="BeginDownload"/>.
        /// </returns>
        protected override IOCTransaction InstantiateBeginTranfertTransaction()
        {
            return new BeginDownload(kernel, systemProtocol);
        }

        /// <summary>
        /// Instancie la requête permettant d'envoyer un paquet de données contenu dans le fichier à transférer.
        /// </summary>
        /// <returns>
        /// Une instance de <see cref="DownloadPacket"/>.
        /// </returns>
        protected override IOCTransaction InstantiateTranfertPacketTransaction()
        {
            return new DownloadPacket(kernel, systemProtocol);
        }

        /// <summary>
        /// Instancie la requête permettant de finaliser le transfert des données.
        /// </summary>
        /// <returns>
        /// Une instance de <see cref="EndDownload"/>.
        /// </returns>
        protected override IOCTransaction InstantiateEndTranfertTransaction()
        {
            return new EndDownload(kernel, systemProtocol);
        }

        #endregion
    }
}
