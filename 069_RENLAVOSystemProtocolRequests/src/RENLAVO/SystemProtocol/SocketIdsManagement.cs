using System;
using System.Collections.Generic;

namespace RENLAVO.SystemProtocol
{
    /// <summary>
    /// Tracks up to five socket ids, each bound to an action string, with the last time it was
    /// reserved; an id is free when its slot in openedSockets is null.
    /// </summary>
    public class SocketIdsManagement
    {
        const double SOCKET_INACTIVE_TIMEOUT = 5000; // millisecondes
        const int MAX_OPENED_SOCKETS = 5;

        readonly string[] openedSockets = new string[MAX_OPENED_SOCKETS]; 
        readonly Dictionary<byte, DateTime> lastSocketUsage;

        public SocketIdsManagement()
        {
            // Le nombre limite de socket est de 5. Pour chaque socket utilisée on stock l'horodatage de la dernière utilisation :
            // 'timespan et on considère inactive toute socket inactive depuis plus de 5 secondes (possibilité de modifier le délai mais 
            // prendre attention à l'interférence avec le 'timeout' critique à 15 sec.
            lastSocketUsage = new Dictionary<byte,DateTime>(MAX_OPENED_SOCKETS);

        }

        /// <summary>
        /// Ouvre la connection réseau si besoin avec le devise
        /// </summary>
        /// <param name="action">Rôle de la socket (opération SE ou récupération des 
        /// informations de diagnostique) </param>
        /// <param name="closeImmediatly">Si positionné à vrai la socket sera fermée dès
        /// la fin de la requête, sinon elle reste ouverte pour sera réutilisée ensuite.</param>
        public byte OpenSocket(string action, bool closeImmediatly)
        {
            // byte.MaxValue marks "no socket found"; if it survives to the end it is returned with
            // mask bits OR-ed in, so callers receive a byte above the 0-4 range.
            byte selectedSocketId = byte.MaxValue;

            // la cherche si il y a déjà une socket ouverte pour l'action que l'on souhaite réaliser
            for (byte i = 0; i < MAX_OPENED_SOCKETS; i++)
            {
                if (openedSockets[i] == action)
                {
                    selectedSocketId = i;
                    break;
                }
            }

            // si la socket existe shouhaite avoir un comportement différent que celui précédent alors il s'agit d'une 
            // 'SocketErrorProtocol' donc il faut fermer la socket existante et en ouvrir une nouvelle.
            if (selectedSocketId != byte.MaxValue)
            {
                // Both branches remove the usage entry, so an id already bound to this action is
                // always released and then re-reserved below, whatever its age.
                if (lastSocketUsage.ContainsKey(selectedSocketId))
                {
                    DateTime lastUsage = lastSocketUsage[selectedSocketId];
                    TimeSpan waitedTime = DateTime.Now.Subtract(lastUsage);

                    if (waitedTime.TotalMilliseconds > SOCKET_INACTIVE_TIMEOUT)
                    {
                        // la socket est inactives, on la désoccupe
                        lastSocketUsage.Remove(selectedSocketId);                        
                    }
                    else
                    {
                        // la socket est déjà utilisée pour un autre type de connection... on libère donc pour en réatribuer une...
                        lastSocketUsage.Remove(selectedSocketId);
                    }
                }

                // Freeing the slot here lets the next loop pick it again, usually the same index,
                // with a fresh timestamp.
                openedSockets[selectedSocketId] = null;
                selectedSocketId = byte.MaxValue;
            }            

            // On n'a pas trouvé de socket déjà utilisée pour faire ce travail, on recherche donc une socket qui n'est pas
            // déjà utilisée.
            for (byte i = 0; i < MAX_OPENED_SOCKETS; i++)
            {
                if (openedSockets[i] == null)
                {
                    selectedSocketId = i;
                    // With closeImmediatly set, AddSocketId records nothing, so the id stays free
                    // and the same index can be handed to several callers at once.
                    AddSocketId(selectedSocketId, action, closeImmediatly);
                    break;
                }
            }

            // On ne trouve pas de socket libre pour l'utilisation à faire
            // On recherches dans la liste des sockets utilisées celles qui n'ont pas été utilisées depuis un temps supérieur au 
            // temps d'inactivité autorisé.
            if (selectedSocketId == byte.MaxValue)
            {
                // Only reached when all five slots are taken by kept-alive sockets.
                selectedSocketId = CleanTimeOut();
                if (selectedSocketId != byte.MaxValue)
                {
                    AddSocketId(selectedSocketId, action, closeImmediatly);
                }
            }

            // Le numéro de socket doit être composé avec deux informations complémentaires :
            // - Le bit 7 correspond à RA (Resource accounted)-bit à O le service pour lequel la socket est utilisée
            //       est un service non comptabilisé.
            // - Le bit 6 correspond au 'keep alive' ( 0: le driver a besoin que cette connection reste ouverte et à 1: 
            //       le driver accepte que cette socket soit fermée si son pool de sockets en cours est atteind pour une connection
            //       d'un type différent)
            return AddMask(selectedSocketId, true, closeImmediatly);
        }

        private void AddSocketId(byte socketId, string action, bool closeImmediatly)
        {
            if (!closeImmediatly)
            {
                // charge le dictionnaire des sockets réutilisable.
                lastSocketUsage.Add(socketId, DateTime.Now);

                // Ajoute le socket id dans la liste des sockats en cours
                openedSockets[socketId] = action;
            }
        }

        /// <summary>
        /// Bit 7 is set when open is false and bit 6 when close is false. OpenSocket passes
        /// open=true, so it never sets bit 7; e.g. id 2 kept alive gives 0x42, closed at once gives
        /// 0x02.
        /// </summary>
        private byte AddMask(byte socketId, bool open, bool close)
        {
            byte result = socketId;
            if (!open)// Resource accounted)
            {
                result |= 0x80;
            }

            if (!close)// Keep alive
            {
                result |= 0x40;
            }

            return result;            
        }

        /// <summary>
        /// Nettoie la liste des sockets occupées de celles qui ne sont plus activées depuis un moment.
        /// </summary>
        /// <returns>Socket ID ....</returns>
        private byte CleanTimeOut()
        {
            DateTime lastUsage;
            byte result = byte.MaxValue;
            // The loop skips occupied slots that are still recent and stops at the first expired
            // one, so the lowest expired id is reclaimed.
            for (byte i = 0; i < MAX_OPENED_SOCKETS; i++)
            {
                if (openedSockets[i] != null)
                {
                    // Indexer lookup assumes every occupied slot has a usage entry, which
                    // AddSocketId keeps by writing both together.
                    lastUsage = lastSocketUsage[i];
                    TimeSpan waitedTime = DateTime.Now.Subtract(lastUsage);

                    if (waitedTime.TotalMilliseconds > SOCKET_INACTIVE_TIMEOUT)
                    {
                        openedSockets[i] = null;
                        lastSocketUsage.Remove(i);

                        result = i;
                        break;
                    }
                    else 
                    {
                        continue;
                    }
                }
            }

            return result;
        }
        
        public byte GetOpenedSocket(string actionId)
        {
            byte selectedSocketId = byte.MaxValue;

            for (byte i = 0; i < MAX_OPENED_SOCKETS; i++)
            {
                if (openedSockets[i] == actionId)
                {
                    selectedSocketId = i;
                    break;
                }
            }
			
      // Both mask bits are set here, e.g. id 1 gives 0xC1; an unknown action gives 0xFF.
      return AddMask(selectedSocketId, false, false);
        }

        public byte GetCloseSocket(string actionId)
        {
            byte selectedSocketId = byte.MaxValue;

            for (byte i = 0; i < MAX_OPENED_SOCKETS; i++)
            {
                if (openedSockets[i] == actionId)
                {
                    selectedSocketId = i;
                    openedSockets[i] = null;
                    break;
                }
            }
            // Remove on a missing key returns false and does not throw, so an unknown action is
            // harmless here.
            lastSocketUsage.Remove(selectedSocketId);
            // Only bit 7 is set, e.g. id 3 gives 0x83; an unknown action gives 0xFF.
            return AddMask(selectedSocketId, false, true);
        }

        /// <summary>
        /// Clear all instanciated sockets.
        /// </summary>
        public void ClearAll()
        {
            // Resets both structures together so occupied slots and usage entries stay in step.
            lastSocketUsage.Clear();
            for (int i = 0; i < openedSockets.Length; i++)
            {
                openedSockets[i] = null;
            }
        }
    }
}
