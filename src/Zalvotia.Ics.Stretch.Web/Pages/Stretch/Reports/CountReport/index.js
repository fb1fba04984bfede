$(function () {
    function load() {
        $.getJSON('/api/stretch/records/report', { startTime: $('#StartTime').val(), endTime: $('#EndTime').val() + 'T23:59:59' }, function (items) {
            var body = $('#ReportTable tbody').empty();
            $.each(items, function (i, item) {
                body.append($('<tr>').append($('<td>').text(item.deviceNo), $('<td>').text(item.recordCount)));
            });
        });
    }
    $('#SearchForm').submit(function (e) {
        e.preventDefault();
        load();
    });
    load();
});
