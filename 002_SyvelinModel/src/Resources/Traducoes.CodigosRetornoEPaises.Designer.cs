namespace Syvelin.Model.Resources {
    public partial class Traducoes {
        
        public static string BD_CodRetorno_DD_UNKNOWN {
            get {
                return ResourceManager.GetString("BD_CodRetorno_DD_UNKNOWN", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_DD_UPAY {
            get {
                return ResourceManager.GetString("BD_CodRetorno_DD_UPAY", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0000 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0000", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0001 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0001", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0002 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0002", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0003 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0003", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0004 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0004", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0005 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0005", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0006 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0006", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0007 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0007", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0008 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0008", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0009 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0009", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0010 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0010", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0014 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0014", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0015 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0015", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0016 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0016", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0017 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0017", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0018 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0018", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0021 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0021", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0022 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0022", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0023 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0023", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_0025 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_0025", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_A259 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_A259", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_A262 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_A262", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_A263 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_A263", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_A290 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_A290", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_A293 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_A293", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_AC01 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_AC01", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_AC04 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_AC04", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_AC06 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_AC06", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_AG01 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_AG01", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_AG02 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_AG02", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_AGNT {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_AGNT", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_AM01 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_AM01", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_AM02 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_AM02", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_BE04 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_BE04", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_CURR {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_CURR", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_CUST {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_CUST", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_DUPL {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_DUPL", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_ED05 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_ED05", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_FOCR {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_FOCR", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_L000 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_L000", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_L001 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_L001", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_L002 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_L002", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH03 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH03", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH06 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH06", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH07 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH07", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH08 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH08", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH09 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH09", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH11 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH11", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH12 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH12", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH13 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH13", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH14 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH14", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH15 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH15", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH16 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH16", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH17 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH17", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH18 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH18", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH20 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH20", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH22 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH22", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH23 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH23", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH24 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH24", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH25 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH25", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH26 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH26", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LH27 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LH27", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LT02 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LT02", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_LT03 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_LT03", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M000 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M000", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M001 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M001", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M002 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M002", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M003 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M003", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M004 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M004", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M005 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M005", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M006 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M006", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M007 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M007", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M008 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M008", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_M009 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_M009", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_MD07 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_MD07", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_MO01 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_MO01", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_MO02 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_MO02", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_MS02 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_MS02", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_MS03 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_MS03", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_R216 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_R216", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_R217 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_R217", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_R218 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_R218", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_R219 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_R219", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_R220 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_R220", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_RC01 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_RC01", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_RR01 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_RR01", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_RR02 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_RR02", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_RR03 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_RR03", resourceCulture);
            }
        }
        
        public static string BD_CodRetorno_TC_RR04 {
            get {
                return ResourceManager.GetString("BD_CodRetorno_TC_RR04", resourceCulture);
            }
        }
        
        public static string BD_CodServico_001 {
            get {
                return ResourceManager.GetString("BD_CodServico_001", resourceCulture);
            }
        }
        
        public static string BD_CodServico_003 {
            get {
                return ResourceManager.GetString("BD_CodServico_003", resourceCulture);
            }
        }
        
        public static string BD_CodServico_204 {
            get {
                return ResourceManager.GetString("BD_CodServico_204", resourceCulture);
            }
        }
        
        public static string BD_CodServico_301 {
            get {
                return ResourceManager.GetString("BD_CodServico_301", resourceCulture);
            }
        }
        
        public static string BD_CodServico_403 {
            get {
                return ResourceManager.GetString("BD_CodServico_403", resourceCulture);
            }
        }
        
        public static string BD_CodServico_408 {
            get {
                return ResourceManager.GetString("BD_CodServico_408", resourceCulture);
            }
        }
        
        public static string BD_CodServico_605 {
            get {
                return ResourceManager.GetString("BD_CodServico_605", resourceCulture);
            }
        }
        
        public static string BD_CodServico_702 {
            get {
                return ResourceManager.GetString("BD_CodServico_702", resourceCulture);
            }
        }
        
        public static string BD_EstadoMandato_Apagado {
            get {
                return ResourceManager.GetString("BD_EstadoMandato_Apagado", resourceCulture);
            }
        }
        
        public static string BD_EstadoMandato_Ativo {
            get {
                return ResourceManager.GetString("BD_EstadoMandato_Ativo", resourceCulture);
            }
        }
        
        public static string BD_EstadoMandato_Cancelado {
            get {
                return ResourceManager.GetString("BD_EstadoMandato_Cancelado", resourceCulture);
            }
        }
        
        public static string BD_EstadoMandato_Inativo {
            get {
                return ResourceManager.GetString("BD_EstadoMandato_Inativo", resourceCulture);
            }
        }
        
        public static string BD_EstadoMandato_Inserido {
            get {
                return ResourceManager.GetString("BD_EstadoMandato_Inserido", resourceCulture);
            }
        }
        
        public static string BD_EstadoMandato_PreInserido {
            get {
                return ResourceManager.GetString("BD_EstadoMandato_PreInserido", resourceCulture);
            }
        }
        
        public static string BD_EstadoMandato_Reativo {
            get {
                return ResourceManager.GetString("BD_EstadoMandato_Reativo", resourceCulture);
            }
        }
        
        public static string BD_EstadoMandato_VersaoBase {
            get {
                return ResourceManager.GetString("BD_EstadoMandato_VersaoBase", resourceCulture);
            }
        }
        
        public static string BD_EstadoMovimento_000 {
            get {
                return ResourceManager.GetString("BD_EstadoMovimento_000", resourceCulture);
            }
        }
        
        public static string BD_EstadoMovimento_204 {
            get {
                return ResourceManager.GetString("BD_EstadoMovimento_204", resourceCulture);
            }
        }
        
        public static string BD_EstadoMovimento_301 {
            get {
                return ResourceManager.GetString("BD_EstadoMovimento_301", resourceCulture);
            }
        }
        
        public static string BD_EstadoMovimento_403 {
            get {
                return ResourceManager.GetString("BD_EstadoMovimento_403", resourceCulture);
            }
        }
        
        public static string BD_EstadoMovimento_408 {
            get {
                return ResourceManager.GetString("BD_EstadoMovimento_408", resourceCulture);
            }
        }
        
        public static string BD_EstadoMovimento_605 {
            get {
                return ResourceManager.GetString("BD_EstadoMovimento_605", resourceCulture);
            }
        }
        
        public static string BD_EstadoMovimento_702 {
            get {
                return ResourceManager.GetString("BD_EstadoMovimento_702", resourceCulture);
            }
        }
        
        public static string BD_EstadoMovimento_999 {
            get {
                return ResourceManager.GetString("BD_EstadoMovimento_999", resourceCulture);
            }
        }
        
        public static string BD_IAD_01 {
            get {
                return ResourceManager.GetString("BD_IAD_01", resourceCulture);
            }
        }
        
        public static string BD_IAD_02 {
            get {
                return ResourceManager.GetString("BD_IAD_02", resourceCulture);
            }
        }
        
        public static string BD_IAD_03 {
            get {
                return ResourceManager.GetString("BD_IAD_03", resourceCulture);
            }
        }
        
        public static string BD_IAD_07 {
            get {
                return ResourceManager.GetString("BD_IAD_07", resourceCulture);
            }
        }
        
        public static string BD_IAD_08 {
            get {
                return ResourceManager.GetString("BD_IAD_08", resourceCulture);
            }
        }
        
        public static string BD_IAD_09 {
            get {
                return ResourceManager.GetString("BD_IAD_09", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Afeganistao {
            get {
                return ResourceManager.GetString("Bd_Paises_Afeganistao", resourceCulture);
            }
        }
        
        public static string Bd_Paises_AfricaDoSul {
            get {
                return ResourceManager.GetString("Bd_Paises_AfricaDoSul", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Albania {
            get {
                return ResourceManager.GetString("Bd_Paises_Albania", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Alemanha {
            get {
                return ResourceManager.GetString("Bd_Paises_Alemanha", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Andorra {
            get {
                return ResourceManager.GetString("Bd_Paises_Andorra", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Angola {
            get {
                return ResourceManager.GetString("Bd_Paises_Angola", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Anguilla {
            get {
                return ResourceManager.GetString("Bd_Paises_Anguilla", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Antartica {
            get {
                return ResourceManager.GetString("Bd_Paises_Antartica", resourceCulture);
            }
        }
        
        public static string Bd_Paises_AntiguaEBarbuda {
            get {
                return ResourceManager.GetString("Bd_Paises_AntiguaEBarbuda", resourceCulture);
            }
        }
        
        public static string Bd_Paises_AntilhasHolandesas {
            get {
                return ResourceManager.GetString("Bd_Paises_AntilhasHolandesas", resourceCulture);
            }
        }
        
        public static string Bd_Paises_ArabiaSaudita {
            get {
                return ResourceManager.GetString("Bd_Paises_ArabiaSaudita", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Argelia {
            get {
                return ResourceManager.GetString("Bd_Paises_Argelia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Argentina {
            get {
                return ResourceManager.GetString("Bd_Paises_Argentina", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Armenia {
            get {
                return ResourceManager.GetString("Bd_Paises_Armenia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Aruba {
            get {
                return ResourceManager.GetString("Bd_Paises_Aruba", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Australia {
            get {
                return ResourceManager.GetString("Bd_Paises_Australia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Austria {
            get {
                return ResourceManager.GetString("Bd_Paises_Austria", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Azerbeijao {
            get {
                return ResourceManager.GetString("Bd_Paises_Azerbeijao", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Bahamas {
            get {
                return ResourceManager.GetString("Bd_Paises_Bahamas", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Bahrein {
            get {
                return ResourceManager.GetString("Bd_Paises_Bahrein", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Bangladesh {
            get {
                return ResourceManager.GetString("Bd_Paises_Bangladesh", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Barbados {
            get {
                return ResourceManager.GetString("Bd_Paises_Barbados", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Belarus {
            get {
                return ResourceManager.GetString("Bd_Paises_Belarus", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Belgica {
            get {
                return ResourceManager.GetString("Bd_Paises_Belgica", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Belize {
            get {
                return ResourceManager.GetString("Bd_Paises_Belize", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Benin {
            get {
                return ResourceManager.GetString("Bd_Paises_Benin", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Bermudas {
            get {
                return ResourceManager.GetString("Bd_Paises_Bermudas", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Bolivia {
            get {
                return ResourceManager.GetString("Bd_Paises_Bolivia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_BonaireSaintEustatiusAndSaba {
            get {
                return ResourceManager.GetString("Bd_Paises_BonaireSaintEustatiusAndSaba", resourceCulture);
            }
        }
        
        public static string Bd_Paises_BosniaHerzegovina {
            get {
                return ResourceManager.GetString("Bd_Paises_BosniaHerzegovina", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Botswana {
            get {
                return ResourceManager.GetString("Bd_Paises_Botswana", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Brasil {
            get {
                return ResourceManager.GetString("Bd_Paises_Brasil", resourceCulture);
            }
        }
        
        public static string Bd_Paises_BruneiDarussalam {
            get {
                return ResourceManager.GetString("Bd_Paises_BruneiDarussalam", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Bulgaria {
            get {
                return ResourceManager.GetString("Bd_Paises_Bulgaria", resourceCulture);
            }
        }
        
        public static string Bd_Paises_BurkinaFaso {
            get {
                return ResourceManager.GetString("Bd_Paises_BurkinaFaso", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Burundi {
            get {
                return ResourceManager.GetString("Bd_Paises_Burundi", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Butao {
            get {
                return ResourceManager.GetString("Bd_Paises_Butao", resourceCulture);
            }
        }
        
        public static string Bd_Paises_CaboVerde {
            get {
                return ResourceManager.GetString("Bd_Paises_CaboVerde", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Camaroes {
            get {
                return ResourceManager.GetString("Bd_Paises_Camaroes", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Camboja {
            get {
                return ResourceManager.GetString("Bd_Paises_Camboja", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Canada {
            get {
                return ResourceManager.GetString("Bd_Paises_Canada", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Chade {
            get {
                return ResourceManager.GetString("Bd_Paises_Chade", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Chile {
            get {
                return ResourceManager.GetString("Bd_Paises_Chile", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Chipre {
            get {
                return ResourceManager.GetString("Bd_Paises_Chipre", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Colombia {
            get {
                return ResourceManager.GetString("Bd_Paises_Colombia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Comores {
            get {
                return ResourceManager.GetString("Bd_Paises_Comores", resourceCulture);
            }
        }
        
        public static string Bd_Paises_CostaDoMarfim {
            get {
                return ResourceManager.GetString("Bd_Paises_CostaDoMarfim", resourceCulture);
            }
        }
        
        public static string Bd_Paises_CostaRica {
            get {
                return ResourceManager.GetString("Bd_Paises_CostaRica", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Croacia {
            get {
                return ResourceManager.GetString("Bd_Paises_Croacia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Cuba {
            get {
                return ResourceManager.GetString("Bd_Paises_Cuba", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Curacao {
            get {
                return ResourceManager.GetString("Bd_Paises_Curacao", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Dinamarca {
            get {
                return ResourceManager.GetString("Bd_Paises_Dinamarca", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Djibouti {
            get {
                return ResourceManager.GetString("Bd_Paises_Djibouti", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Dominica {
            get {
                return ResourceManager.GetString("Bd_Paises_Dominica", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Egipto {
            get {
                return ResourceManager.GetString("Bd_Paises_Egipto", resourceCulture);
            }
        }
        
        public static string Bd_Paises_ElSalvador {
            get {
                return ResourceManager.GetString("Bd_Paises_ElSalvador", resourceCulture);
            }
        }
        
        public static string Bd_Paises_EmiratArabesUnidos {
            get {
                return ResourceManager.GetString("Bd_Paises_EmiratArabesUnidos", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Equador {
            get {
                return ResourceManager.GetString("Bd_Paises_Equador", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Eritreia {
            get {
                return ResourceManager.GetString("Bd_Paises_Eritreia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Eslovaquia {
            get {
                return ResourceManager.GetString("Bd_Paises_Eslovaquia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Eslovenia {
            get {
                return ResourceManager.GetString("Bd_Paises_Eslovenia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Espanha {
            get {
                return ResourceManager.GetString("Bd_Paises_Espanha", resourceCulture);
            }
        }
        
        public static string Bd_Paises_EstDaCidVatic {
            get {
                return ResourceManager.GetString("Bd_Paises_EstDaCidVatic", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Estonia {
            get {
                return ResourceManager.GetString("Bd_Paises_Estonia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_EstUnidosAmerica {
            get {
                return ResourceManager.GetString("Bd_Paises_EstUnidosAmerica", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Etiopia {
            get {
                return ResourceManager.GetString("Bd_Paises_Etiopia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_FedRussa {
            get {
                return ResourceManager.GetString("Bd_Paises_FedRussa", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Fidji {
            get {
                return ResourceManager.GetString("Bd_Paises_Fidji", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Filipinas {
            get {
                return ResourceManager.GetString("Bd_Paises_Filipinas", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Finlandia {
            get {
                return ResourceManager.GetString("Bd_Paises_Finlandia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Franca {
            get {
                return ResourceManager.GetString("Bd_Paises_Franca", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Gabao {
            get {
                return ResourceManager.GetString("Bd_Paises_Gabao", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Gambia {
            get {
                return ResourceManager.GetString("Bd_Paises_Gambia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Gana {
            get {
                return ResourceManager.GetString("Bd_Paises_Gana", resourceCulture);
            }
        }
        
        public static string Bd_Paises_Georgia {
            get {
                return ResourceManager.GetString("Bd_Paises_Georgia", resourceCulture);
            }
        }
        
        public static string Bd_Paises_GeorgiaSulIlSandwich {
            get {
                return ResourceManager.GetString("Bd_Paises_GeorgiaSulIlSandwich", resourceCulture);
            }
        }
    }
}
