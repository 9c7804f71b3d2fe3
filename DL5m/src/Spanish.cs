/*
 * Supplies the Spanish interface texts as one fixed table looked up by position. Each instance
 * builds its own array, and GetMessage returns the entry at the index asked for. A caller's index
 * therefore selects a text only by its position, so any table used in its place must keep the same
 * numbering for the same text.
 */
namespace DL5m
{
    /// <summary>
    /// The table is the only state and the index is the only key. Inserting, removing or reordering
    /// an entry shifts every later index and changes which text every later index returns. Repeated
    /// strings, such as "Salida" at 1 and 124 or "Rango" at 100 and 155, are separate slots and
    /// cannot be merged without renumbering everything after them. Because each instance holds its
    /// own array, creating several instances repeats the allocation but gives the same lookups.
    /// </summary>
    internal class Spanish
    {
        /// <summary>
        /// Traced lookups: index 3 is "Salvar" and index 4 is "Cancelar". The miter screen's
        /// indices land on 160 "Insertos Mitrados", 161 "Área de la Tubería", 166 "Seleccione una
        /// Opción", 167 "Ángulo" and 168 "Para la primera fusion 'Y'", matching the English
        /// captions that screen starts with. The escaped \n and \r\n are line breaks stored in the
        /// value, and the escaped quotes surround menu paths. Leading and trailing spaces and
        /// colons, as in " Puntos de registro" or "Fecha/Hora: ", are part of the value, so
        /// trimming an entry changes how it reads when joined to neighbouring text.
        /// </summary>
        private string[] strMessage = new string[] { 
        "Menu", "Salida", "Ajustes", "Salvar", "Cancelar", "Lenguaje", "Configuración", "Operador", "<< Atrás", "Próximo >>", "Permite cambiar a Inglés", "Cambiar fecha y hora", "ID #:", "Trabajo #:", "Fusión #:", "Máquina", "ID:", "Modelo:", "Area de Pistón:", "No Listado", "Proceso", "Tipo de Fusión:", "Especificación:", "Calentador", "Fusión de Tope", "Fusión de Silleta", "Fusión Doble Pared", "ASTM Standard F2620", "Simple PI alta", "Simple PI baja", "Doble PI baja", "British Gas PE100/PE80", "British Profuse", "British Water PE100/PE80", "Unidades de Presion:", "Unidades de Temperatura:", "Material:", "Tamaño:", "Espesor de Pared:", 
        "Presiones Interfaciales", "Inicial", "Calent..", "Fusión", "Enfriamiento", "Tubería", "Próximamente...", "Esta función sera implementada en un futuro próximo.", "Notas (Opcional)", "Se pueden adicionar mas caractéres despues de realizar la fusión.", "Numero de caractéres restantes: ", "Presión de Arrastre", "Arrastre", "a ", "Calculado", "Siga el procedimiento correcto para determinar el arastre\n luego pulse\n\"Arrastre: a ", "\n para presión de arrastre por defecto.\no pulse\n\"Arrastre: Calculado\"", "Preparación", "Labio Inicial:\nCalentamiento:\nFusión:\nEnfriamiento:", "Pulse \"Registro > Inicio\" Para comenzar el registro, luego cierre el carro de mordazas para calentar la tuberia.", "Registrando...", "Transcurrido ", 
        "Reiniciar Cronómetro", "Parar", "Si", " Puntos de registro", "Registro...", "Iniciar", "Reporte de Fusión", "Reporte", "Licencia del Software", "Introduzca abajo el numero de licencia de 20-caracteres en grupos de 5 caracteres:", "Si no posee el numero de licencia, por favor contacte a AlreTix y proporcione el numero de serial: ", "Acerca de", "Copyright", "Reportes de Fusión", "Abrir/Cerrar", "Trabajo", "Fusión", "Por", "en", 
        "a las", "Fecha/Hora: ", "Fusión No.: ", "Trabajo No.: ", "Operador: ", "Maq. ID: ", "Modelo: ", "Area del Pistón: ", "Tubería: ", "Página", "Notas", "Presiones", " y tiempos", "PIF", "Recomendadas", "Computador: ", "Software: ", "Firmware: ", "Calibración: ", "Gráfico Inicial", "Rango", "Gráfico Retirada del Calentador (Ubicación Estimada)", "Gráfico Resumen", "puntos de registro", "Minutos", 
        "Segundos", "Abrir...", "Fin", "Añadir Anotaciones", "Una vez añadidas, las anotaciones no podrán ser modificadas o elimindas.", "Puede adicionar", "caracteres", "Esta seguro que desea descartar la anotaciones recien introducidas?", "Por Favor Confirmar", "y tiempos", "Utilizar esta información para la próxima fusión?", "Próxima Fusión", "No", "Conexión", "Conexión de Servicio", "Conexión T", "Conexión de Derivacion", "Conexión T para Agua", 
        "Principal", "Salida", "Base", "Redonda", "Rectangular", "Fuerzas Mostradas en la Etiqueta", "Calcular Presiones", "Base de Conexión", "Parámetros", "Fuerzas Mostradas en la Etiqueta", "OD", "Diámetro del agujero de la base", "Longitud de la Base", "Ancho de la Base", "pulg.", "Fuerzas", "No Info", "Error", "Calibrar", "Error Comm.", "Tubería Exterior", "Tubería Interior", "Tipo", "Inválida", 
        "No calibrado", "Desconocido", "CRC Error", "Listo para registro", "Calibre la máquina con los parámetros calculados.", "Use las flechas arriba/abajo para registrar la temperatura del calentador.", "Medidor Externo", "Otro", "Rango", "mínimo", "Use las flechas arriba/abajo para seleccionar la presión interfacial", "Presión Interfacial", "Datos de la versión incorrecta", "Insertos Mitrados", "Área de la Tubería", "Formación Inicial", 
        "Calentamiento", "Labio Mínimo", "Fusión/Enfriamiento", "Seleccione una Opción", "Ángulo", "Para la primera fusion 'Y'", "Múltiples puntos de datos", "Adquiriendo GPS Fix...", "Sin Señal", "Ubicación GPS no se registra", "Estado del GPS", "Foto", "¿Seguro que quieres eliminar esta foto?", "¿Está seguro que desea reemplazar esta foto?", "Código de barras invalido", "¡Advertencia!", "Coordenadas GPS no se puede cambiar una vez grabadas.", "Por favor, vuelva a confirmar", 
        "¿Está seguro de que desea añadir las coordenadas GPS de este lugar?", "La foto no se puede cambiar después de guarder el reporte", "¿Está seguro que desea guardar esta foto con reporte?", "Añadir foto (Opcional)", "Eliminar Todos los Reportes...", "¿Está seguro de que desea eliminar todos los reportes?", "¿Eliminar todos los reportes?", "No hay archives de reportes", "¡Tiene demasiados reporteses de unión!", "Sólo se muestran los primeros 2.000 reportes. Por favor, descargue y haga una copia de seguridad de sus reportes, a continuación, elimínelos del computador DataLogger®.", "Herramientas", "Abriendo Conexión...", "No se encuentra tarjeta SD o dispositivo de almacenamiento externo!", 
        "No se puede crear carpeta externa", "Copiando archivo", "No se pudo copiar el archivo", "Los archivos copiados en", "Carpeta de archives vacia", "¡Carpeta de origen no existe!", "Cargando información...", "¡Error en actualización de información!", "¡Conexión a Internet tiempo de espera agotado!", "¡Conexión a Internet falló!", "Última versión instalada. Actualizar no es necesario.", "Número de versión no válido: 0", "Conectando a Internet ...", "Abriendo archivo...", "Descargando...", 
        "Archivo descargado.", "!Descarga sin éxito!", "¿Resetear el computador?", "Por favor confirmar", "Selecciones", "1) Actualización de Software - asegúrese de que tiene conexión a Internet a través de conexión inalámbrica o Mobile Device Center (recuerde hacer clic en \"Conectar sin configurar el dispositivo\")", "Pulse \"Selecciones> Actualización de software\" para conectarse automáticamente a Internet, descargue el nuevo software en su caso, seguir las pantallas para instalar la actualización. Por último, pulse \"Inicio> AlreTix DL5m\" para ejecutar el nuevo software.", "2) Copia de informe de archivos en almacenamiento externo, como tarjeta SD o una unidad USB. Instale una tarjeta SD o conecte un adaptador USB con una unidad de disco.", 
        "Pulse \"Selecciones> Copiar Informe Archivos\" para copiar automáticamente los archivos de memoria de la computadora a un dispositivo de almacenamiento externo.", "3) Reinicia la computadora - resetea el equipo en caso de WiFi u otro componente se vuelve no-respuesta", "Actualización de Software", "Copie los Archivos del Reporte", "Reiniciar Computador", "Ayuda", "Escanear Código de Barras", "Compensación A/D: ", "Mas...", "Cero Compensación de Presión", "¿Está seguro que desea poner a cero la compensación de presión?", "Desconecte la fuente de presión hidráulica antes de continuar.", "¿Está seguro de que desea ajustar compensación de presión?", "se encuentra fuera del rango de ajuste permitido (-30psi a 30psi)!", "Actualización de Software", "Nuevo software descargado.\n¿Quiere instalar la actualización ahora?", "Cuenta", "Opciones", 
        "Registrado", "Nuevo", "Es requerido disponer de una cuenta para enviar automaticamente los reportes de fusion hacia el DataLogger® Vault™.\n\nFavor registre una cuenta nueva o use una cuenta ya registrada.", "No enviado al DataLogger® Vault™", "Esperando para ser enviado", "Enviado al DataLogger® Vault™", " reportes de fusion enviados al AlreTix DataLogger® Vault™.", "Informacion solicitada por el DataLogger® Vault™...", "DataLogger® Vault™ No ha respondido!", "Enviando...", 
        "Cuenta de Usuario", "Es requerida una cuenta de usuario en DataLogger® Vault™ para proceder.", "Usuario...", "Nombre de Usuario", "Contraseña", "Nombre", "Apellido", "Direccion de correo electronico", "Nombre de Compañia", "Numero de Telefono", "Nombre de Usuario deber tener al menos 4 caracteres de largo.", "La contraseña debe tener al menos 6 caracteres de largo.", "Nombre de Usuario o contraseña no es valida.\r\n\r\n Favor intente de nuevo!", "Cuenta de usuario verificada.", "Borrado...", "Esta seguro que desea eliminar el nombre de usuario y contraseña de DataLogger® Vault™ almacenada en este dispositivo?", "Nombre de usuario y contraseña borrados de este dispositivo.", "Estatus de Vault™", 
        "Cuenta de Vault™", "Enviar Reportes...", "Listo", "Programa no actualizado!", "Fusionar A:", "Tubería Idéntica", "Nueva Tubería", "Accesorio", "Ocurrió un error desconocido. La computadora se reiniciara!", "Identificacion AlreTix", " Identificación AlreTix Invalida! Favor intente de Nuevo, o saltar con una entrada en blanco.", "Escáner de Código de Barras", "Seleccione 30, 60, o 90 segundos por pulgada de diámetro para calcular el tiempo de enfriamiento.", "¿Es este el lugar de descanso final de la unión de Tubería?", "seg/pulg de diametro", "Siga el procedimiento adecuado para medir la presión de arrastre, a continuación, toque \"Establecer Drag\" y \"Siguiente >>\"", "Recordatorio de Calibración", 
        "Última calibración", "Expira pronto.", "Vencido!", "Transductor Digital de Presión debe ser enviado a AlreTix ó Centro de Servicio Autorizado cada año para su  calibración y para asegurar la precisión.", "Usted puede desactivar este recordatorio en Menú > Ajustes.", "Lado del Accesorio", "Lado del Tubo", "Insufficient Data!", "Insufficient Bead-up Time!", "Insufficient Heat Soak Time!", "Insufficient Fuse Time!", "Insufficient Cool Time!", 
        "Exceeded Open/Close Time!", ""
     };

        /// <summary>
        /// Indexes the array directly with no range check, so a negative index or one past the last
        /// entry throws IndexOutOfRangeException and there is no fallback text. Every entry is a
        /// non-null literal, so any index in range returns a usable string. Strings are immutable,
        /// so handing out the element lets no caller alter the table.
        /// </summary>
        public string GetMessage(int Inx)
        {
            return this.strMessage[Inx];
        }
    }
}
